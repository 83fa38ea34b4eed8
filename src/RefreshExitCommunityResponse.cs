/*
 * Decodes the time the player left their community and that community's id, and records both
 * through hme.community.ExitCommunity. It then dispatches CommunityListRefresh with no payload.
 */
using ShineEngine;

/// <summary>
/// 响应(收到退社消息)
/// </summary>
public class RefreshExitCommunityResponse:HGameResponse
{
	public const int dataID=15581;

	/** 退出社团时间 */
	public long exitCommunityTime;
	/** 上次退出社团的ID */
	public long lastExitCommunityID;

	public RefreshExitCommunityResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshExitCommunityResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		// The time is read before the id, and ExitCommunity receives the two in that same order.
		exitCommunityTime=stream.readLong();
		
		lastExitCommunityID=stream.readLong();
		
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("exitCommunityTime");
		writer.sb.Append(':');
		writer.sb.Append(exitCommunityTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("lastExitCommunityID");
		writer.sb.Append(':');
		writer.sb.Append(lastExitCommunityID);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		exitCommunityTime=0L;
		lastExitCommunityID=0L;
	}

	protected override void execute()
	{
		// The exit is recorded before the event is dispatched. Unlike ReGetCommunityResponse, this
		// refresh event carries null instead of a CommunityData.
		hme.community.ExitCommunity(exitCommunityTime,lastExitCommunityID);
		
		// 社团列表刷新
		hme.dispatch(EventName.CommunityListRefresh, null);
	}
}
