/*
 * Decodes a bottle instance ID and passes it to hme.driftingBottle.DeteOneBottle.
 */
using ShineEngine;

public class RemoveDriftingBottleResponse : HGameResponse
{
	/** 瓶子实例ID */
	public long instanceID;

	public const int dataID = 15411;

	public RemoveDriftingBottleResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RemoveDriftingBottleResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// Read as a long, matching the instanceID width in the other bottle responses; reading it
		// as an int would misalign the stream.
		instanceID=stream.readLong();

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("instanceID");
		writer.sb.Append(':');
		writer.sb.Append(instanceID);
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.driftingBottle.DeteOneBottle(instanceID);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Reset to 0 on release.
		instanceID=(long)0L;
	}
}
