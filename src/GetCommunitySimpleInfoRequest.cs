/*
 * Request for simple community info that carries no data. Only dataID identifies it, and its byte
 * body is an empty object frame.
 */
using ShineEngine;

/// <summary>
/// 请求社区简要信息
/// </summary>
public class GetCommunitySimpleInfoRequest:HGameRequest
{
	public const int dataID=16031;

	public GetCommunitySimpleInfoRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetCommunitySimpleInfoRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.endWriteObj(_pos);
	}

	/** 构造 */
	public static GetCommunitySimpleInfoRequest create()
	{
		// No fields are assigned, so the instance is returned exactly as BytesControl provides it.
		GetCommunitySimpleInfoRequest re=(GetCommunitySimpleInfoRequest)BytesControl.createRequest(dataID);
		
		return re;
	}
}
