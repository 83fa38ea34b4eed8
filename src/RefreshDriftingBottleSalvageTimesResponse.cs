/*
 * Decodes the salvage-bottle count and passes it to
 * hme.driftingBottle.RefreshDriftingBottleSalvageTimes when executed.
 */
using ShineEngine;

public class RefreshDriftingBottleSalvageTimesResponse : HGameResponse
{
	/** 捞瓶子次数 */
	public int salvageBottleTimes;

	public const int dataID = 15394;

	public RefreshDriftingBottleSalvageTimesResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshDriftingBottleSalvageTimesResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// Read as a plain int and handed on untouched, so the handler sees the server's value, 0
		// included.
		salvageBottleTimes=stream.readInt();

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("salvageBottleTimes");
		writer.sb.Append(':');
		writer.sb.Append(salvageBottleTimes);
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.driftingBottle.RefreshDriftingBottleSalvageTimes(salvageBottleTimes);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Reset to 0 on release so no old count carries into reuse.
		salvageBottleTimes=(int)0;
	}
}
