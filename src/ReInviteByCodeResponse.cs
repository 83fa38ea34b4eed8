/*
 * Receives the server's answer to adding a friend by invite code: a validity flag and a player id,
 * read in that order, which execute dispatches as an event.
 */
using ShineEngine;

/// <summary>
/// 通过邀请码添加好友(返回)
/// </summary>
public class ReInviteByCodeResponse:HGameResponse
{
	/// <summary>
	/// 状态码
	/// </summary>
	public bool valid;
	/// <summary>
	/// 玩家ID
	/// </summary>
	public long playerID;
	
	public new const int dataID=15357;

	public ReInviteByCodeResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReInviteByCodeResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		valid=stream.readBoolean();
		playerID=stream.readLong();
		
		stream.endReadObj(_startPos);
	}
	
	protected override void execute()
	{
		// Listeners of event 453 get a two-element object array with the bool valid at index 0 and
		// the long playerID at index 1, so they must unbox in that order.
		hme.dispatch(453,new object[]{valid,playerID});
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("valid");
		writer.sb.Append(':');
		writer.sb.Append(valid);
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("playerID");
		writer.sb.Append(':');
		writer.sb.Append(playerID);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		valid=false;
		playerID=0L;
	}
}
