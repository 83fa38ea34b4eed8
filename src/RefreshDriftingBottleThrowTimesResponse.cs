/*
 * Decodes the throw-bottle count and forwards it to
 * hme.driftingBottle.RefreshDriftingBottleThrowTimes. Unlike the WithTime variant, it carries no
 * start time.
 */
using ShineEngine;

public class RefreshDriftingBottleThrowTimesResponse : HGameResponse
{
	/** 遥瓶子次数 */
	public int throwBottleTimes;

	public const int dataID = 15396;

	public RefreshDriftingBottleThrowTimesResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshDriftingBottleThrowTimesResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// Single int payload, passed through to the handler without checks.
		throwBottleTimes=stream.readInt();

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
	}

	protected override void execute()
	{
		hme.driftingBottle.RefreshDriftingBottleThrowTimes(throwBottleTimes);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Cleared so a reused instance holds no old count.
		throwBottleTimes=(int)0;
	}
}
