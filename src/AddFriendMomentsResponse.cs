/*
 * Decodes one friend-moment message object and passes it, possibly null, to
 * hme.friendMoments.onAddFriendMoments. Reading, printing and releasing deal only with that
 * object.
 */
using ShineEngine;

public class AddFriendMomentsResponse : HGameResponse
{
	/** 朋友圈消息 */
	public FriendMomentMsgData momentMsg;

	public const int dataID = 15319;

	public AddFriendMomentsResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "AddFriendMomentsResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// An exact FriendMomentMsgData is kept; an object of one of its base types is
		// shadow-copied into a new instance; other types go to throwTypeReadError; null stays
		// null.
		BaseData momentMsgT=stream.readDataFullNotNull();
		if(momentMsgT!=null)
		{
			if(momentMsgT is FriendMomentMsgData)
			{
				momentMsg=(FriendMomentMsgData)momentMsgT;
			}
			else
			{
				momentMsg=new FriendMomentMsgData();
				if(!(momentMsgT.GetType().IsAssignableFrom(typeof(FriendMomentMsgData))))
				{
					stream.throwTypeReadError(typeof(FriendMomentMsgData),momentMsgT.GetType());
				}
				momentMsg.shadowCopy(momentMsgT);
			}
		}
		else
		{
			momentMsg=null;
		}

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("momentMsg");
		writer.sb.Append(':');
		if(momentMsg!=null)
		{
			momentMsg.writeDataString(writer);
		}
		else
		{
			// A null object is printed as FriendMomentMsgData=null rather than skipped, so the log
			// line still shows the field.
			writer.sb.Append("FriendMomentMsgData=null");
		}
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.friendMoments.onAddFriendMoments(momentMsg);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		momentMsg=null;
	}
}
