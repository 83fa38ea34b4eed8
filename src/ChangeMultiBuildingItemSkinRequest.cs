/*
 * Builds the request with data id 15826, which carries an int, buildingID, and an IntList,
 * groupItemIDList. create stores the caller's IntList reference directly. copyData replaces it
 * with a new IntList holding the same values, which detaches the request from the caller's list.
 * toWriteBytesFull writes buildingID, a length and each int. toWriteDataString prints a numbered
 * block, and toRelease zeroes buildingID and empties the list in place.
 */
using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 更换建筑物组内物件皮肤(15826)
/// </summary>
public class ChangeMultiBuildingItemSkinRequest:HGameRequest
{
	/** 大建筑id */
	public int buildingID;
	
	/** 物品ID */
	public IntList groupItemIDList;
	
	
	public ChangeMultiBuildingItemSkinRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
		
		IntList list1=groupItemIDList;
		if(list1!=null)
		{
			// A fresh IntList receives each value, so later changes to the original list do not
			// show up here.
			groupItemIDList=new IntList();
			IntList list2=groupItemIDList;
			
			if(!list1.isEmpty())
			{
				int[] values=list1.getValues();
				// The backing array is read directly, bounded by length().
				for(int i=0,lenT=list1.length();i<lenT;++i)
				{
					int v1=values[i];
					
					list2.add(v1);
				}
			}
		}
		else
		{
			// A null list is kept null and reported through nullObjError.
			groupItemIDList=null;
			nullObjError("groupItemIDList");
		}
		
	}
	
	public override string getDataClassName()
	{
		return "ChangeMultiBuildingItemSkinRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// buildingID goes before the list. Example: buildingID 7 with [3,9] writes 7, then length
		// 2, then 3 and 9.
		stream.writeInt(buildingID);
		if(groupItemIDList!=null)
		{
			stream.writeLen(groupItemIDList.size());
			if(!groupItemIDList.isEmpty())
			{
				int[] values=groupItemIDList.getValues();
				for(int i=0,lenT=groupItemIDList.length();i<lenT;++i)
				{
					int v1=values[i];
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			// When the list is null, only buildingID sits inside the frame; no length is written.
			nullObjError("groupItemIDList");
		}
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("buildingID");
		writer.sb.Append(':');
		writer.sb.Append(buildingID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("groupItemIDList");
		writer.sb.Append(':');
		// Example: [3,9] prints "groupItemIDList:List<int>(2)" and then "0:3" and "1:9" between
		// braces; null prints "=null" after the type name.
		writer.sb.Append("List<int>");
		if(groupItemIDList!=null)
		{
			IntList v1=groupItemIDList;
			int v1Length=v1.size();
			writer.sb.Append('(');
			writer.sb.Append(v1Length);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int v1Index=0;v1Index<v1Length;++v1Index)
			{
				int v2=v1.get(v1Index);
				writer.writeTabs();
				writer.sb.Append(v1Index);
				writer.sb.Append(':');
				writer.sb.Append(v2);
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		buildingID=0;
		if(groupItemIDList!=null)
		{
			// The list is cleared rather than dropped. If copyData never ran, this also empties
			// the list the caller passed to create.
			groupItemIDList.clear();
		}
	}
	
	public static ChangeMultiBuildingItemSkinRequest create(int buildingID,IntList groupItemIDList)
	{
		ChangeMultiBuildingItemSkinRequest re=(ChangeMultiBuildingItemSkinRequest)BytesControl.createRequest(ChangeMultiBuildingItemSkinRequest.dataID);
		re.buildingID=buildingID;
		re.groupItemIDList=groupItemIDList;
		return re;
	}
	
	public const int dataID=15826;
}
