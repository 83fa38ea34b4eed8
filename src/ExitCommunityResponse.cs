/*
 * Decodes the id of a player who left the community and tells the CommunityControl singleton to
 * drop that player through RemovePlayer.
 */
using ShineEngine;

/// <summary>
/// 响应(收到退出社团消息)
/// </summary>
public class ExitCommunityResponse:HGameResponse
{
	public const int dataID=15589;

	/** 玩家ID */
	public long playerID;

	public ExitCommunityResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ExitCommunityResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		// The single long in this object's body; startReadObj and endReadObj around it mark where
		// this object's bytes begin and end.
		playerID=stream.readLong();
		
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("playerID");
		writer.sb.Append(':');
		writer.sb.Append(playerID);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Zeroed on release so a reused pooled instance starts without the previous player id.
		playerID=0L;
	}

	protected override void execute()
	{
		Singleton<CommunityControl>.Instance.RemovePlayer(playerID);
	}
}
