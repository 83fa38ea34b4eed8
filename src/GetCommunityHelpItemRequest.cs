/*
 * Request with no fields beyond its message id. create only obtains the instance from
 * BytesControl, and the byte body is an empty object frame.
 */
using ShineEngine;

public class GetCommunityHelpItemRequest:HGameRequest
{
	public const int dataID=16028;

	public GetCommunityHelpItemRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetCommunityHelpItemRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.endWriteObj(_pos);
	}

	/** 构造 */
	public static GetCommunityHelpItemRequest create()
	{
		// Nothing is set after creation, since the request carries no data of its own.
		GetCommunityHelpItemRequest re=(GetCommunityHelpItemRequest)BytesControl.createRequest(dataID);
		
		return re;
	}
}
