/*
 * Decodes the id of a community message to delete and passes it to CommunityControl.RemoveMessage.
 */
using ShineEngine;

/// <summary>
/// 响应(删除社团消息)
/// </summary>
public class RemoveCommunityMessageResponse:HGameResponse
{
	public const int dataID=15584;

	/** 消息ID */
	public long instanceID;

	public RemoveCommunityMessageResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RemoveCommunityMessageResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		// One long after the base part, between startReadObj and endReadObj.
		instanceID=stream.readLong();
		
		
		stream.endReadObj(_startPos);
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

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		instanceID=0L;
	}

	protected override void execute()
	{
		// Only the id travels, so finding the message to remove is left to CommunityControl.
		Singleton<CommunityControl>.Instance.RemoveMessage(instanceID);
	}
}
