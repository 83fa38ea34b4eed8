/*
 * Decodes a server message carrying a drifting-bottle instance ID and one bottle message, then
 * hands both to the drifting-bottle handler on hme. toReadBytesFull fills the two fields in stream
 * order, execute passes them on, toWriteDataString prints them as name:value lines for logs, and
 * toRelease clears them.
 */
using ShineEngine;

public class AddDriftingBottlePlayerBattleChatResponse : HGameResponse
{
	/** 瓶子实例ID */
	public long instanceID;
	/** 消息 */
	public DriftingBottlePlayerBottleMessageData bottleMessage;

	/// <summary>
	/// Message type number, copied into _dataID by the constructor.
	/// </summary>
	public const int dataID = 15316;

	public AddDriftingBottlePlayerBattleChatResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "AddDriftingBottlePlayerBattleChatResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// The long ID is read before the object, matching the order the two fields sit in the
		// stream.
		instanceID=stream.readLong();

		// An object of the exact type is used as is; one whose type is a base of
		// DriftingBottlePlayerBottleMessageData is shadow-copied into a new instance; any other
		// type goes to throwTypeReadError. A null read leaves the field null.
		BaseData bottleMessageT=stream.readDataFullNotNull();
		if(bottleMessageT!=null)
		{
			if(bottleMessageT is DriftingBottlePlayerBottleMessageData)
			{
				bottleMessage=(DriftingBottlePlayerBottleMessageData)bottleMessageT;
			}
			else
			{
				bottleMessage=new DriftingBottlePlayerBottleMessageData();
				if(!(bottleMessageT.GetType().IsAssignableFrom(typeof(DriftingBottlePlayerBottleMessageData))))
				{
					stream.throwTypeReadError(typeof(DriftingBottlePlayerBottleMessageData),bottleMessageT.GetType());
				}
				bottleMessage.shadowCopy(bottleMessageT);
			}
		}
		else
		{
			bottleMessage=null;
		}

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

		writer.writeTabs();
		writer.sb.Append("bottleMessage");
		writer.sb.Append(':');
		if(bottleMessage!=null)
		{
			bottleMessage.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DriftingBottlePlayerBottleMessageData=null");
		}
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.driftingBottle.AddDriftingBottlePlayerBattleChat(instanceID,bottleMessage);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		instanceID=(long)0L;
		bottleMessage=null;
	}
}
