/*
 * Decodes the outcome of claiming an item from a community message: the message's instanceId and a
 * success flag. On success, execute records the id through hme.community.AddMyRewardIns, and a
 * failed result changes nothing.
 */
using ShineEngine;

/// <summary>
/// 响应(社团通知道领取物品记录)
/// </summary>
public class CommunityReceiveGiftResultResponse:HGameResponse
{
	public const int dataID=15592;

	/** 消息ID */
	public long instanceId;
	/** 道具领取结果 */
	public bool success;

	public CommunityReceiveGiftResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "CommunityReceiveGiftResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		// These reads must keep the sender's order: the long id first, then the boolean.
		instanceId=stream.readLong();
		
		success=stream.readBoolean();
		
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("instanceId");
		writer.sb.Append(':');
		writer.sb.Append(instanceId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("success");
		writer.sb.Append(':');
		writer.sb.Append(success);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		instanceId=0L;
		// Resets both fields to defaults so a pooled instance carries no previous success flag
		// into its next use.
		success=false;
	}

	protected override void execute()
	{
		if(success)
		{
			hme.community.AddMyRewardIns(instanceId);
		}
	}
}
