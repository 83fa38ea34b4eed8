/*
 * Handles a message with no fields: reading consumes only the empty object body, and execute calls
 * StoreUtil.RemoveFailed.
 */
using ShineEngine;

public class ClearPlayerOrderResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15535;

	public ClearPlayerOrderResponse()
	{
		_dataID=15535;
	}

	

	public override string getDataClassName()
	{
		return "ClearPlayerOrderResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The start and end calls still bracket the empty body.
		int _off1=stream.startReadObj();

		stream.endReadObj(_off1);
	}
	
	protected override void execute()
	{
		Tripeaks.Utils.StoreUtil.RemoveFailed();
	}
}
