/*
 * Decodes a ChargeResultData for a purchase and passes it to hme.store.EndCharge when executed. If
 * the stream holds no object, the result is null and EndCharge receives null.
 */
using ShineEngine;

public class RePurchaseResponse : HGameResponse
{
	/** 结果 */
	public ChargeResultData result;

	public const int dataID = 15365;

	public RePurchaseResponse()
	{
		_dataID=dataID;
	}

	protected override void execute()
	{
		hme.store.EndCharge(result);
	}

	public override string getDataClassName()
	{
		return "RePurchaseResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// An exact ChargeResultData is kept, a base-type object is shadow-copied into a new
		// ChargeResultData, and other types are passed to throwTypeReadError.
		BaseData resultT=stream.readDataFullNotNull();
		if(resultT!=null)
		{
			if(resultT is ChargeResultData)
			{
				result=(ChargeResultData)resultT;
			}
			else
			{
				result=new ChargeResultData();
				if(!(resultT.GetType().IsAssignableFrom(typeof(ChargeResultData))))
				{
					stream.throwTypeReadError(typeof(ChargeResultData),resultT.GetType());
				}
				result.shadowCopy(resultT);
			}
		}
		else
		{
			result=null;
		}

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("result");
		writer.sb.Append(':');
		if(result!=null)
		{
			result.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ChargeResultData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Dropping the reference means the released instance no longer holds the charge result.
		result=null;
	}
}
