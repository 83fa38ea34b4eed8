/*
 * Decodes a subscription status result as one SubscribeResultData object and forwards it, possibly
 * null, to hme.subscribe.refSubInfo on execute. Reading, text output and release all handle only
 * this one field.
 */
using ShineEngine;

/// <summary>
/// 刷新订阅状态返回
/// </summary>
public class ReRefSubStatusResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15368;

	/** 结果 */
	public SubscribeResultData resultDO;

	public ReRefSubStatusResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReRefSubStatusResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		BaseData arg1;

		// A null read leaves resultDO null. An object of a base type is accepted only when
		// SubscribeResultData derives from that type, and is then run through shadowCopy into a
		// new SubscribeResultData.
		if((arg1=stream.readDataFullNotNull())!=null)
		{
			if(arg1 is SubscribeResultData)
			{
				resultDO=(SubscribeResultData)arg1;
			}
			else
			{
				resultDO=new SubscribeResultData();
				if(!(arg1.GetType().IsAssignableFrom(typeof(SubscribeResultData))))
				{
					stream.throwTypeReadError(typeof(SubscribeResultData),arg1.GetType());
				}
	
				resultDO.shadowCopy(arg1);
			}
		}
		else
		{
			resultDO=null;
		}

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("resultDO");
		writer.sb.Append(':');
		if(resultDO!=null)
		{
			resultDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("SubscribeResultData=null");
		}
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.subscribe.refSubInfo(resultDO);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		resultDO=null;
	}
}
