/*
 * Request with no payload. create fetches an instance for dataID, and the byte body is an empty
 * object frame.
 */
using ShineEngine;

/// <summary>
/// 每日签到
/// </summary>
public class SignInRequest:HGameRequest
{
	public const int dataID=16136;

	public SignInRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "SignInRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// The object frame is opened and closed with nothing between the two calls.
		int _pos=stream.startWriteObj();
		
		stream.endWriteObj(_pos);
	}

	/** 构造 */
	public static SignInRequest create()
	{
		SignInRequest re=(SignInRequest)BytesControl.createRequest(dataID);
		
		return re;
	}
}
