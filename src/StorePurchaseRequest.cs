/*
 * Builds an outgoing payment request wrapping a ChargeRequestData object. create attaches the
 * caller's object, and copyData swaps it for a clone. Serialization writes it as a full non-null
 * data object, and release returns it to the pool.
 */
using ShineEngine;

/// <summary>
/// 支付请求
/// </summary>
public class StorePurchaseRequest:HGameRequest
{
	/** 数据ID */
	public const int dataID=15896;

	/** 充值信息 */
	public ChargeRequestData chargeInfo;

	public StorePurchaseRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

		if(chargeInfo!=null)
		{
			// Cloning lets the request own its charge data apart from the caller's object; a null
			// value is reported via nullObjError.
			chargeInfo=(ChargeRequestData)chargeInfo.clone();
		}
		else
		{
			chargeInfo=null;
			nullObjError("chargeInfo");
		}
	}

	public override string getDataClassName()
	{
		return "StorePurchaseRequest";
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("chargeInfo");
		writer.sb.Append(':');
		if(chargeInfo!=null)
		{
			chargeInfo.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ChargeRequestData=null");
		}
		writer.writeEnter();
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int pos=stream.startWriteObj();

		if(chargeInfo!=null)
		{
			stream.writeDataFullNotNull(chargeInfo);
		}
		else
		{
			nullObjError("chargeInfo");
		}
		stream.endWriteObj(pos);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		if(chargeInfo!=null)
		{
			// The nested data is released into the same pool before the reference is cleared.
			chargeInfo.release(pool);
		}
		chargeInfo=null;
	}

	public static StorePurchaseRequest create(ChargeRequestData chargeInfo)
	{
		StorePurchaseRequest re=(StorePurchaseRequest)BytesControl.createRequest(dataID);
		re.chargeInfo = chargeInfo;
		return re;
	}
}
