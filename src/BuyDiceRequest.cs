/*
 * Builds a fieldless request. The constructor tags the instance with dataID, and create obtains it
 * through BytesControl.createRequest using that ID.
 */
using ShineEngine;

/// <summary>
/// 购买骰子请求(gameID:103)(BaseSendSMethod
/// </summary>
public class BuyDiceRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15820;
	
	public BuyDiceRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "BuyDiceRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		stream.endWriteObj(__contentPos);
	}
	
	public static BuyDiceRequest create()
	{
		// The cast assumes the type registered for dataID is this class; if another type is
		// registered, the cast throws InvalidCastException.
		BuyDiceRequest re=(BuyDiceRequest)BytesControl.createRequest(dataID);
		return re;
	}
}
