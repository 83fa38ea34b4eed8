/*
 * Builds an outgoing request to buy wardrobe items, given a list of shop IDs and a flag for
 * wearing them at once. Once copyData has run, the request holds its own copy of the list, and
 * later changes to the caller's list do not alter it. The bytes are a length-prefixed int list
 * followed by the flag.
 */
using ShineEngine;

/// <summary>
/// 购买皮肤道具
/// </summary>
public class BuyWardrobeItemsRequest:HGameRequest
{
	/** 数据ID */
	public const int dataID=15824;

	/// <summary>
	/// 购买道具id列表
	/// </summary>
	public IntList shopIds;

	/// <summary>
	/// 是否需要立即装备皮肤
	/// </summary>
	public bool needPutOn;

	public BuyWardrobeItemsRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
		IntList re;
		IntList v;
		if((v=shopIds)!=null)
		{
			// A new IntList receives each value, so the request no longer shares the caller's
			// list; an empty source gives an empty copy.
			shopIds=re=new IntList();
			if(!v.isEmpty())
			{
				int[] values=v.getValues();
				int v2;
				for(int i=0,len=v.length();i<len;++i)
				{
					v2=values[i];
					re.add(v2);
				}
			}
		}
		else
		{
			// A null list is reported through nullObjError, as the write path also does.
			shopIds=null;
			nullObjError("shopIds");
		}
	}

	public override string getDataClassName()
	{
		return "BuyWardrobeItemsRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int pos=stream.startWriteObj();
		if(shopIds!=null)
		{
			// The count goes first so the reader knows how many ints follow. With IDs 5 and 9, the
			// body is the length 2, then 5, 9, then the boolean.
			stream.writeLen(shopIds.size());
			if(!shopIds.isEmpty())
			{
				int[] values=shopIds.getValues();
				int v;
				for(int i=0,len=shopIds.length();i<len;++i)
				{
					v=values[i];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("shopIds");
		}
		stream.writeBoolean(needPutOn);
		stream.endWriteObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("shopIds");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(shopIds!=null)
		{
			IntList v=shopIds;
			int size=v.size();
			writer.sb.Append('(');
			writer.sb.Append(size);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			int v2;
			for(int i=0;i<size;++i)
			{
				v2=v.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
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

		writer.writeTabs();
		writer.sb.Append("needPutOn");
		writer.sb.Append(':');
		writer.sb.Append(needPutOn);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// The list is emptied in place rather than set to null, and needPutOn returns to false.
		if(shopIds!=null)
			shopIds.clear();
		needPutOn=false;
	}

	public static BuyWardrobeItemsRequest create(IntList shopIds,bool needPutOn)
	{
		BuyWardrobeItemsRequest re=(BuyWardrobeItemsRequest)BytesControl.createRequest(dataID);
		re.shopIds = shopIds;
		re.needPutOn = needPutOn;
		return re;
	}
}
