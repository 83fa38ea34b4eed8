/*
 * Request with no payload fields, identified only by dataID. Its byte body is an empty object
 * frame.
 */
using ShineEngine;

/// <summary>
/// 退出社区
/// </summary>
public class ExitCommunityRequest:HGameRequest
{
	public const int dataID=16016;

	public ExitCommunityRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ExitCommunityRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// Even with no fields, the body is opened and closed with the same pair of calls that
		// requests carrying data use.
		int _pos=stream.startWriteObj();
		
		stream.endWriteObj(_pos);
	}

	/** 构造 */
	public static ExitCommunityRequest create()
	{
		ExitCommunityRequest re=(ExitCommunityRequest)BytesControl.createRequest(dataID);
		
		return re;
	}
}
