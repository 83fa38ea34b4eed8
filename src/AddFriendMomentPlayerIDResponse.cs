/*
 * Decodes a single int moment ID and forwards it to hme.friendMoments.onAddFriendMomentPlayerID;
 * the other members read, print or reset that one field.
 */
using ShineEngine;

public class AddFriendMomentPlayerIDResponse : HGameResponse
{
	/** 朋友圈ID */
	public int id;

	public const int dataID = 15318;

	public AddFriendMomentPlayerIDResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "AddFriendMomentPlayerIDResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// The sole payload value; it sits between the base fields and endReadObj, so any added
		// field must be read here in the sender's order.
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
		hme.friendMoments.onAddFriendMomentPlayerID(id);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		id=(int)0;
	}
}
