/*
 * Builds a request with no fields of its own. The constructor sets _dataID from dataID, and create
 * obtains the instance through BytesControl.createRequest with that ID.
 */
using ShineEngine;

/// <summary>
/// 投骰子请求(gameID:103)(BaseSendSMethod
/// </summary>
public class ThrowDiceRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15897;
	
	public ThrowDiceRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ThrowDiceRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// An empty object block still follows the base data, so the body keeps its usual framing
		// with no content.
		stream.endWriteObj(__contentPos);
	}
	
	public static ThrowDiceRequest create()
	{
		ThrowDiceRequest re=(ThrowDiceRequest)BytesControl.createRequest(dataID);
		return re;
	}
}
