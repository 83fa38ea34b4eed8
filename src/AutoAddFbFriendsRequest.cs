/*
 * Builds the request with data id 15814, which carries a list of strings, ids. create stores the
 * caller's list reference as it is. copyData swaps it for a fresh SList holding the same string
 * references, so later edits to the caller's list no longer reach this request. toWriteBytesFull
 * writes a length followed by each string, toWriteDataString prints a numbered block, and
 * toRelease empties the list in place.
 */
using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 自动添加Facebook好友(15814)
/// </summary>
public class AutoAddFbFriendsRequest:HGameRequest
{
	/** 用户的facebookID列表 */
	public SList<string> ids;
	
	
	public AutoAddFbFriendsRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
		
		SList<string> list1=ids;
		if(list1!=null)
		{
			// A new list is built and the elements are added one by one; string references are
			// shared, but the list objects are separate.
			ids=new SList<string>();
			SList<string> list2=ids;
			
			if(!list1.isEmpty())
			{
				string[] values=list1.getValues();
				// The loop reads the backing array directly and stops at length(), not at the
				// array's own size.
				for(int i=0,lenT=list1.length();i<lenT;++i)
				{
					string v1=values[i];
					
					list2.add(v1);
				}
			}
		}
		else
		{
			// A null list stays null and is reported through nullObjError instead of being copied.
			ids=null;
			nullObjError("ids");
		}
		
	}
	
	public override string getDataClassName()
	{
		return "AutoAddFbFriendsRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		if(ids!=null)
		{
			// The count comes first so the strings that follow can be counted off. With ["a","b"]
			// the stream gets length 2, then "a", then "b".
			stream.writeLen(ids.size());
			if(!ids.isEmpty())
			{
				string[] values=ids.getValues();
				for(int i=0,lenT=ids.length();i<lenT;++i)
				{
					string v1=values[i];
					stream.writeUTF(v1);
				}
			}
		}
		else
		{
			// When ids is null, no length and no elements are written, but endWriteObj still
			// closes the frame.
			nullObjError("ids");
		}
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("ids");
		writer.sb.Append(':');
		// Example: for ["a","b"] this prints "ids:List<string>(2)", then "0:a" and "1:b" inside
		// braces; a null list prints "ids:List<string>=null".
		writer.sb.Append("List<string>");
		if(ids!=null)
		{
			SList<string> v1=ids;
			int v1Length=v1.size();
			writer.sb.Append('(');
			writer.sb.Append(v1Length);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int v1Index=0;v1Index<v1Length;++v1Index)
			{
				string v2=v1.get(v1Index);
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
		if(ids!=null)
		{
			// clear empties the list but keeps the object. If copyData never ran, that object is
			// still the caller's list, and the caller sees it emptied.
			ids.clear();
		}
	}
	
	public static AutoAddFbFriendsRequest create(SList<string> ids)
	{
		AutoAddFbFriendsRequest re=(AutoAddFbFriendsRequest)BytesControl.createRequest(AutoAddFbFriendsRequest.dataID);
		re.ids=ids;
		return re;
	}
	
	public const int dataID=15814;
}
