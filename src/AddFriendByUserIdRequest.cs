/*
 * Builds the request with data id 15812, which carries one long, userID. create gets an instance
 * from BytesControl.createRequest by that id, casts it and sets userID. toWriteBytesFull writes
 * the base content first and then the long inside an object frame. toWriteDataString prints the
 * field as text, and toRelease zeroes it.
 */
using ShineEngine;

/// <summary>
/// 通过userId添加好友(15812)
/// </summary>
public class AddFriendByUserIdRequest:HGameRequest
{
	/** userID */
	public long userID;
	
	
	public AddFriendByUserIdRequest()
	{
		// dataID is a compile-time const, so it is available here even though it is declared at
		// the bottom of the class.
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "AddFriendByUserIdRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The position returned by startWriteObj is passed back to endWriteObj, so the long is
		// enclosed in this class's frame after the base bytes.
		int _pos=stream.startWriteObj();
		stream.writeLong(userID);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("userID");
		writer.sb.Append(':');
		writer.sb.Append(userID);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		userID=0L;
	}
	
	public static AddFriendByUserIdRequest create(long userID)
	{
		// The cast only succeeds when BytesControl returns this class for id 15812; any other type
		// throws InvalidCastException.
		AddFriendByUserIdRequest re=(AddFriendByUserIdRequest)BytesControl.createRequest(AddFriendByUserIdRequest.dataID);
		re.userID=userID;
		return re;
	}
	
	public const int dataID=15812;
}
