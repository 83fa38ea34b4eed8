/*
 * Builds the request with data id 15880, which has no fields. Only the base content and an empty
 * object frame are serialized, so no text form or reset is needed.
 */
using ShineEngine;

/// <summary>
/// 刷新功能活动组(15880)
/// </summary>
public class RefreshFunEventGroupRequest:HGameRequest
{
	
	
	public RefreshFunEventGroupRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "RefreshFunEventGroupRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The frame is opened and closed with nothing between, which keeps the same framing as
		// requests that do carry fields.
		int _pos=stream.startWriteObj();
		stream.endWriteObj(_pos);
	}
	
	public static RefreshFunEventGroupRequest create()
	{
		RefreshFunEventGroupRequest re=(RefreshFunEventGroupRequest)BytesControl.createRequest(RefreshFunEventGroupRequest.dataID);
		return re;
	}
	
	public const int dataID=15880;
}
