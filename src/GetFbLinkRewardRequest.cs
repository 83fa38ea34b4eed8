/*
 * Reward request with no payload. create fetches an instance for dataID, and toWriteBytesFull
 * writes an empty object frame after the base data.
 */
using ShineEngine;

/// <summary>
/// 获取Facebook链接的奖励
/// </summary>
public class GetFbLinkRewardRequest:HGameRequest
{
	public const int dataID=15840;

	public GetFbLinkRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetFbLinkRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.endWriteObj(_pos);
	}

	/** 构造 */
	public static GetFbLinkRewardRequest create()
	{
		// The cast relies on BytesControl mapping dataID to this class. Nothing else is set.
		GetFbLinkRewardRequest re=(GetFbLinkRewardRequest)BytesControl.createRequest(dataID);
		
		return re;
	}
}
