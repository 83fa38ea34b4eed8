/*
 * Builds a request that carries no fields of its own. The constructor stamps dataID into _dataID,
 * and create gets the instance from BytesControl.createRequest keyed by that same ID, then casts
 * it.
 */
using ShineEngine;

/// <summary>
/// 自动投掷骰子下注请求(gameID:150)(maxVersion:999)(BaseSendSMethod
/// </summary>
public class AutoThrowBetDiceRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16049;
	
	public AutoThrowBetDiceRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "AutoThrowBetDiceRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// Even with no fields, an empty object block is opened and closed after the base data, so
		// the body has the same framing as requests that carry fields.
		int __contentPos=stream.startWriteObj();
		stream.endWriteObj(__contentPos);
	}
	
	public static AutoThrowBetDiceRequest create()
	{
		AutoThrowBetDiceRequest re=(AutoThrowBetDiceRequest)BytesControl.createRequest(dataID);
		return re;
	}
}
