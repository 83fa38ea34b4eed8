/*
 * Decodes a refresh of level attempt counts for the limited-time level activity as a list of level
 * IDs, then passes the list to the activity's refresh handler. The list arrives as a length
 * followed by that many ints.
 */
using ShineEngine;
/// <summary>
/// 刷新闯关次数(game->game)
/// </summary>
public class RefreshActivityLimitTimePassLevelResponse:HGameResponse
{
	/** 数据ID */
	public const int dataID=15465;

	/// <summary>
	/// 关卡id列表
	/// </summary>
	public IntList idList;

	public RefreshActivityLimitTimePassLevelResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshActivityLimitTimePassLevelResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int pos=stream.startReadObj();
		// A reused list is cleared and grown to the read length; otherwise a new list is made.
		int len=stream.readLen();
		if(idList!=null)
		{
			idList.clear();
			idList.ensureCapacity(len);
		}
		else
		{
			idList=new IntList();
		}
		IntList list;
		int v;
		// Appends each int in wire order. len counts down, so the loop runs exactly len times, and
		// not at all for zero.
		for(list=idList;--len>=0;)
		{
			v=stream.readInt();
			list.add(v);
		}
		stream.endReadObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("idList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(idList!=null)
		{
			IntList v=idList;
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

		// Release drops the reference rather than clearing it, so the list handed to the handler
		// is not emptied by pooling.
		idList=null;
	}

	protected override void execute()
	{
		hme.activityLimitTimePassLevel.onRefreshActivityLimitTimePassLevel(idList);
	}
}
