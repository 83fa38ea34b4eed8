/*
 * Decodes the instance id of a help request the player has helped with and records it through
 * hme.community.AddMyHelpIns.
 */
using ShineEngine;
/// <summary>
/// 响应(收到社团物品求助列表刷新)
/// </summary>
public class RefreshCommunityHelpedItemInstanceIDResponse:HGameResponse
{
	public const int dataID=15586;

	/** 已帮助的求助ID */
	public long instanceID;

	public RefreshCommunityHelpedItemInstanceIDResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshCommunityHelpedItemInstanceIDResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		// The only field after the base part. Both a fresh and a released instance hold 0 here
		// until this read runs.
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
		// Zeroed on release so the next use of the pooled instance does not reuse the previous id.
		instanceID=0L;
	}

	protected override void execute()
	{
		hme.community.AddMyHelpIns(instanceID);
	}
}
