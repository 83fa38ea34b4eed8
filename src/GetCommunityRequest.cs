/*
 * Request for the community that carries no data. The body written between startWriteObj and
 * endWriteObj is empty.
 */
using ShineEngine;

/// <summary>
/// 获取社区
/// </summary>
public class GetCommunityRequest:HGameRequest
{
	public const int dataID=16009;

	public GetCommunityRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetCommunityRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.endWriteObj(_pos);
	}

	/** 构造 */
	public static GetCommunityRequest create()
	{
		// create only fetches an instance for dataID, because there is no field to fill.
		GetCommunityRequest re=(GetCommunityRequest)BytesControl.createRequest(dataID);
		
		return re;
	}
}
