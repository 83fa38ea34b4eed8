/*
 * Decodes a message to re-receive a returning-player encore activity. It carries the player's
 * activity ID, the function group ID and an end time, and execute passes all three to the encore
 * handler. The three values are read by position and reset to zero on release.
 */
using ShineEngine;
/// <summary>
/// 重新接收回归复刻+分组活动(game->game)
/// </summary>
public class ReReceiveActivityReturnEncoreResponse:HGameResponse
{
	/** 数据ID */
	public const int dataID=15522;

	/// <summary>
	/// 具体活动ID（玩家）
	/// </summary>
	public int activityID;

	/// <summary>
	/// 功能组ID
	/// </summary>
	public int functionID;
	/// <summary>
	/// endTime is read as a 64-bit long and printed as its raw number in the debug text.
	/// </summary>
	public long endTime;

	public ReReceiveActivityReturnEncoreResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReReceiveActivityReturnEncoreResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int pos=stream.startReadObj();
		// Read order is activityID, functionID, endTime: an int, an int, then a long.
		activityID=stream.readInt();
		functionID=stream.readInt();
		endTime=stream.readLong();
		stream.endReadObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("activityID");
		writer.sb.Append(':');
		writer.sb.Append(activityID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("endTime");
		writer.sb.Append(':');
		writer.sb.Append(endTime);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		activityID=0;
		functionID=0;
		endTime=0L;
	}

	protected override void execute()
	{
		hme.activityReturnEncore.OnActivityReturnEncore(activityID,functionID,endTime);
	}
}
