/*
 * Handles VIP level info: it reads one nested VipLvData, and execute passes it to
 * hme.vipLevel.RefVipData.
 */
using ShineEngine;

/// <summary>
/// VIP等级信息(back)
/// </summary>
public class RefreshVipLvDataResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15451;

	/** VIP升级信息 */
	public VipLvData vipLvDO;

	public RefreshVipLvDataResponse()
	{
		_dataID=15451;
	}

	

	public override string getDataClassName()
	{
		return "RefreshVipLvDataResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		{
			// A decoded VipLvData is kept directly. Otherwise a new VipLvData receives a shallow
			// copy of the decoded fields after the type check, which calls throwTypeReadError
			// unless VipLvData derives from the decoded type.
			BaseData _data=stream.readDataFullNotNull();
			if(_data!=null)
			{
				if(_data is VipLvData)
				{
					vipLvDO=(VipLvData)_data;
				}
				else
				{
					vipLvDO=new VipLvData();
					if(!_data.GetType().IsAssignableFrom(typeof(VipLvData)))
						stream.throwTypeReadError(typeof(VipLvData),_data.GetType());
					vipLvDO.shadowCopy(_data);
				}
			}
			else
			{
				vipLvDO=null;
			}
		}

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("vipLvDO");
		writer.sb.Append(':');
		if(vipLvDO!=null)
		{
			vipLvDO.writeDataString(writer);
		}
		else
		{
			// A missing value prints as VipLvData=null.
			writer.sb.Append("VipLvData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		vipLvDO=null;
	}
	
	protected override void execute()
	{
		hme.vipLevel.RefVipData(vipLvDO);
	}
}
