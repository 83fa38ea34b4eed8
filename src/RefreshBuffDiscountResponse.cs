/*
 * Handles a refreshed buy-with-buff discount: it reads one nested BuffDiscountOneData, and execute
 * forwards it to hme.hrole.onRefreshBuffDiscount.
 */
using ShineEngine;

/// <summary>
/// 刷新购买赠buff折扣(back)
/// </summary>
public class RefreshBuffDiscountResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15457;

	/** 折扣单条数据 */
	public BuffDiscountOneData oneData;

	public RefreshBuffDiscountResponse()
	{
		_dataID=15457;
	}

	

	public override string getDataClassName()
	{
		return "RefreshBuffDiscountResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		{
			// A decoded BuffDiscountOneData is used directly. Any other decoded type must be one
			// that BuffDiscountOneData derives from, else throwTypeReadError is called; its fields
			// are then shallow-copied into a new BuffDiscountOneData.
			BaseData _data=stream.readDataFullNotNull();
			if(_data!=null)
			{
				if(_data is BuffDiscountOneData)
				{
					oneData=(BuffDiscountOneData)_data;
				}
				else
				{
					oneData=new BuffDiscountOneData();
					if(!_data.GetType().IsAssignableFrom(typeof(BuffDiscountOneData)))
						stream.throwTypeReadError(typeof(BuffDiscountOneData),_data.GetType());
					oneData.shadowCopy(_data);
				}
			}
			else
			{
				oneData=null;
			}
		}

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("oneData");
		writer.sb.Append(':');
		if(oneData!=null)
		{
			oneData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("BuffDiscountOneData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Only the reference is cleared; the data object itself is not released here.
		oneData=null;
	}
	
	protected override void execute()
	{
		hme.hrole.onRefreshBuffDiscount(oneData);
	}
}
