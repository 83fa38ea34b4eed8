/*
 * Builds an outgoing request to put on wardrobe items listed by ID. copyData swaps the list for a
 * private copy, and serialization writes a length followed by each ID. The debug writer prints one
 * index:value line per ID.
 */
using ShineEngine;

/// <summary>
/// 装备皮肤道具
/// </summary>
public class PutOnWardrobeItemsRequest:HGameRequest
{
	/** 数据ID */
	public const int dataID=15860;

	/// <summary>
	/// 皮肤道具id
	/// </summary>
	public IntList ids;

	public PutOnWardrobeItemsRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
		IntList re;
		IntList v;
		if((v=ids)!=null)
		{
			// Copies every value into a new IntList so the request stops sharing the caller's
			// list; an empty source yields an empty copy.
			ids=re=new IntList();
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
			ids=null;
			nullObjError("ids");
		}
	}

	public override string getDataClassName()
	{
		return "PutOnWardrobeItemsRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int pos=stream.startWriteObj();
		if(ids!=null)
		{
			// With IDs 7, 8 and 9, the body is the length 3 followed by the three ints. A null
			// list writes no length and goes to nullObjError.
			stream.writeLen(ids.size());
			if(!ids.isEmpty())
			{
				int[] values=ids.getValues();
				int v;
				for(int i=0,len=ids.length();i<len;++i)
				{
					v=values[i];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("ids");
		}
		stream.endWriteObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("ids");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(ids!=null)
		{
			IntList v=ids;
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
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// The list is cleared in place and the reference is kept, so a pooled request reuses the
		// same IntList.
		if(ids!=null)
			ids.clear();
	}

	public static PutOnWardrobeItemsRequest create(IntList ids)
	{
		PutOnWardrobeItemsRequest re=(PutOnWardrobeItemsRequest)BytesControl.createRequest(dataID);
		re.ids = ids;
		return re;
	}
}
