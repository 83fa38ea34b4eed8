/*
 * Decodes the daily reply-bottle count and forwards it to
 * hme.driftingBottle.RefreshDriftingBottleDailyReplyBottleTimes. Reading, printing and reset deal
 * only with that int.
 */
using ShineEngine;

public class RefreshDriftingBottleDailyReplyBottleTimesResponse : HGameResponse
{
	/** 每日回复瓶子次数 */
	public int dailyReplyBottleTimes;

	public const int dataID = 15392;

	public RefreshDriftingBottleDailyReplyBottleTimesResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshDriftingBottleDailyReplyBottleTimesResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// Single int payload. There is no range check here, so the handler gets exactly what the
		// server sent, including 0 or negative values.
		dailyReplyBottleTimes=stream.readInt();

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("dailyReplyBottleTimes");
		writer.sb.Append(':');
		writer.sb.Append(dailyReplyBottleTimes);
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.driftingBottle.RefreshDriftingBottleDailyReplyBottleTimes(dailyReplyBottleTimes);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		dailyReplyBottleTimes=(int)0;
	}
}
