/*
 * Builds the request with data id 15816, which carries a long, playerID, and a string, fbid.
 * create fills both fields on an instance from BytesControl.createRequest. toWriteBytesFull writes
 * the long and then the string inside one object frame, toWriteDataString prints both on separate
 * lines, and toRelease resets them.
 */
using ShineEngine;

/// <summary>
/// 被邀请(15816)
/// </summary>
public class BeInvitedRequest:HGameRequest
{
	/** 邀请人userID */
	public long playerID;
	
	/** 邀请人fbid */
	public string fbid;
	
	
	public BeInvitedRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "BeInvitedRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		stream.writeLong(playerID);
		// The string is written after the long; swapping the two calls changes the byte layout.
		stream.writeUTF(fbid);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("playerID");
		writer.sb.Append(':');
		writer.sb.Append(playerID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("fbid");
		writer.sb.Append(':');
		writer.sb.Append(fbid);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		playerID=0L;
		// fbid is reset to an empty string, not null, so a released instance holds a non-null
		// string.
		fbid="";
	}
	
	public static BeInvitedRequest create(long playerID,string fbid)
	{
		BeInvitedRequest re=(BeInvitedRequest)BytesControl.createRequest(BeInvitedRequest.dataID);
		re.playerID=playerID;
		re.fbid=fbid;
		return re;
	}
	
	public const int dataID=15816;
}
