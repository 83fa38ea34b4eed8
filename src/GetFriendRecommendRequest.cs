/*
 * Builds the request with data id 15841, which has no fields of its own. Only the base content and
 * an empty object frame are serialized, so there is nothing to print or reset.
 */
using ShineEngine;

/// <summary>
/// 获取好友推荐(15841)
/// </summary>
public class GetFriendRecommendRequest:HGameRequest
{
	
	
	public GetFriendRecommendRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetFriendRecommendRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// An empty frame is still opened and closed, so the frame marks appear even with no
		// fields.
		int _pos=stream.startWriteObj();
		stream.endWriteObj(_pos);
	}
	
	public static GetFriendRecommendRequest create()
	{
		GetFriendRecommendRequest re=(GetFriendRecommendRequest)BytesControl.createRequest(GetFriendRecommendRequest.dataID);
		return re;
	}
	
	public const int dataID=15841;
}
