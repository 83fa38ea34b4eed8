/*
 * Decodes a throw-bottle count together with a throw start time and passes both, in that order, to
 * hme.driftingBottle.RefreshDriftingBottleThrowTimesWithTime.
 */
using ShineEngine;

public class RefreshDriftingBottleThrowTimesWithTimeResponse : HGameResponse
{
	/** 遥瓶子次数 */
	public int throwBottleTimes;
	/** 扔瓶子开始时间 */
	public long throwBottleStartTime;

	public const int dataID = 15397;

	public RefreshDriftingBottleThrowTimesWithTimeResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshDriftingBottleThrowTimesWithTimeResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// The int count comes before the long time in the stream, and the two reads must keep this
		// order.
		throwBottleTimes=stream.readInt();

		throwBottleStartTime=stream.readLong();

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("throwBottleTimes");
		writer.sb.Append(':');
		writer.sb.Append(throwBottleTimes);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("throwBottleStartTime");
		writer.sb.Append(':');
		// The time is printed as the raw long, with no date formatting.
		writer.sb.Append(throwBottleStartTime);
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.driftingBottle.RefreshDriftingBottleThrowTimesWithTime(throwBottleTimes,throwBottleStartTime);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		throwBottleTimes=(int)0;
		// Both values go back to 0 so reuse starts clean of the old count and time.
		throwBottleStartTime=(long)0L;
	}
}
