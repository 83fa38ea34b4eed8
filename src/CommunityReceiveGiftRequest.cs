/*
 * Request that sends one long, instanceId, under the message id dataID. create builds it through
 * BytesControl, the byte writer emits the id as a long inside an object frame, the text writer
 * prints instanceId:value, and toRelease resets it to 0L.
 */
using ShineEngine;

public class CommunityReceiveGiftRequest:HGameRequest
{
	public const int dataID=16027;

	/** 活动实例Id */
	public long instanceId;

	public CommunityReceiveGiftRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "CommunityReceiveGiftRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// instanceId is the only value between the frame calls, so the body holds exactly one
		// long.
		int _pos=stream.startWriteObj();
		
		stream.writeLong(instanceId);/** 活动实例Id */
		
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("instanceId");
		writer.sb.Append(':');
		writer.sb.Append(instanceId);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		instanceId=0L;
	}
		
	/** 构造 */
	public static CommunityReceiveGiftRequest create(long instanceId)
	{
		// The cast holds only while BytesControl maps dataID to this class; create then sets
		// instanceId before returning the instance.
		CommunityReceiveGiftRequest re=(CommunityReceiveGiftRequest)BytesControl.createRequest(dataID);

		re.instanceId=instanceId;
		
		return re;
	}
}
