/*
 * Decodes the daily throw-bottle count and forwards it to
 * hme.driftingBottle.RefreshDriftingBottleDailyThrowTimes, with no checks on the value.
 */
using ShineEngine;

public class RefreshDriftingBottleDailyThrowTimesResponse : HGameResponse
{
	/** 每日进入次数 */
	public int dailyThrowBottleTimes;

	public const int dataID = 15393;

	public RefreshDriftingBottleDailyThrowTimesResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshDriftingBottleDailyThrowTimesResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// The only payload field, read between startReadObj and endReadObj; any new field must
		// also be read inside that span in the sender's order.
		dailyThrowBottleTimes=stream.readInt();

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("dailyThrowBottleTimes");
		writer.sb.Append(':');
		writer.sb.Append(dailyThrowBottleTimes);
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.driftingBottle.RefreshDriftingBottleDailyThrowTimes(dailyThrowBottleTimes);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		dailyThrowBottleTimes=(int)0;
	}
}
