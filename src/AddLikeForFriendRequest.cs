/*
 * Builds the request with data id 15813, which carries one long, playerID. create takes an
 * instance from BytesControl.createRequest by that id and fills in the field. Serialization
 * appends the long after the base content inside a framed object, the text form prints it as
 * "playerID:value", and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 送好感(15813)
/// </summary>
public class AddLikeForFriendRequest:HGameRequest
{
	/** 好友userId */
	public long playerID;
	
	
	public AddLikeForFriendRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "AddLikeForFriendRequest";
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
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The long must be written between startWriteObj and endWriteObj, using the returned
		// position, so that it belongs to this object's frame.
		int _pos=stream.startWriteObj();
		stream.writeLong(playerID);
		stream.endWriteObj(_pos);
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		playerID=0L;
	}
	
	public static AddLikeForFriendRequest create(long playerID)
	{
		// The cast fails if BytesControl hands back any type other than this class for id 15813.
		AddLikeForFriendRequest re=(AddLikeForFriendRequest)BytesControl.createRequest(AddLikeForFriendRequest.dataID);
		re.playerID=playerID;
		return re;
	}
	
	public const int dataID=15813;
}
