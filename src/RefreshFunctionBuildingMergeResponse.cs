/*
 * Refreshes the fragment count of a building in an activity. The message reads activity id,
 * building level and fragment number as ints, and execute passes them in the same order to
 * onRefreshFunctionBuildingMerge; toWriteDataString prints them one per line for debug logs.
 */
using ShineEngine;

/// <summary>
/// 刷新建筑碎片
/// </summary>
public class RefreshFunctionBuildingMergeResponse:HGameResponse
{
	public new const int dataID=15508;
	
	/// <summary>
	/// 活动id
	/// </summary>
	public int id;
	/// <summary>
	/// 建筑等级
	/// </summary>
	public int level;
	/// <summary>
	/// 碎片数量
	/// </summary>
	public int number;
	
	public RefreshFunctionBuildingMergeResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshFunctionBuildingMergeResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// The three reads must stay in id, level, number order to match both the stream and the
		// handler's parameters.
		id=stream.readInt();
		level=stream.readInt();
		number=stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("number");
		writer.sb.Append(':');
		writer.sb.Append(number);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		id=0;
		level=0;
		number=0;
	}

	protected override void execute()
	{
		hme.functionBuildingLevelUP.onRefreshFunctionBuildingMerge(id,level,number);
	}
}
