/*
 * Receives a building level refresh for an activity as two ints, read as id then level. It hands
 * them to the building level-up module's onRefreshFunctionBuildingLevelUPLevel when the message
 * executes; parsing in toReadBytesFull happens first.
 */
using ShineEngine;

/// <summary>
/// 刷新等级
/// </summary>
public class RefreshFunctionBuildingLevelUPLevelResponse:HGameResponse
{
	public new const int dataID=15455;

	/// <summary>
	/// 活动id
	/// </summary>
	public int id;
	/// <summary>
	/// 建筑等级
	/// </summary>
	public int level;
	
	public RefreshFunctionBuildingLevelUPLevelResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshFunctionBuildingLevelUPLevelResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		id=stream.readInt();
		level=stream.readInt();
		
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
	}

	protected override void toRelease(DataPool pool)
	{
		// Both fields go back to zero so a reused instance does not report the previous activity's
		// level.
		base.toRelease(pool);

		id=0;
		level=0;
	}

	protected override void execute()
	{
		hme.functionBuildingLevelUP.onRefreshFunctionBuildingLevelUPLevel(id, level);
	}
}
