/*
 * Sends a request with no payload. The constructor sets _dataID from dataID, and create fetches
 * the instance via BytesControl.createRequest with that ID.
 */
using ShineEngine;

/// <summary>
/// 请求风筝信息(gameID:103)(BaseSendSMethod
/// </summary>
public class GetKiteInfoRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15844;
	
	public GetKiteInfoRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetKiteInfoRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The object block is still opened and closed, leaving an empty body after the base data.
		int __contentPos=stream.startWriteObj();
		stream.endWriteObj(__contentPos);
	}
	
	public static GetKiteInfoRequest create()
	{
		GetKiteInfoRequest re=(GetKiteInfoRequest)BytesControl.createRequest(dataID);
		return re;
	}
}
