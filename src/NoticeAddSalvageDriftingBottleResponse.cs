/*
 * Decodes an int ID and raises the AddSalvageDriftingBottle game event with it through
 * me.dispatch. Unlike the other bottle responses here, it calls no hme.driftingBottle method.
 */
using ShineEngine;

public class NoticeAddSalvageDriftingBottleResponse : HGameResponse
{
	/** ID */
	public int id;

	public const int dataID = 15344;

	public NoticeAddSalvageDriftingBottleResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "NoticeAddSalvageDriftingBottleResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		id=stream.readInt();

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
	}

	protected override void execute()
	{
		me.dispatch(GameEventType.AddSalvageDriftingBottle,id);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Reset to 0 so a reused instance does not raise the event with an old ID.
		id=(int)0;
	}
}
