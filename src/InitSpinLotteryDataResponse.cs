/*
 * Decodes the initial slot machine state, an integer function ID followed by one LuckSpinOneData
 * object, and passes both to hme.luckSpin.initSpinLotteryData on execute. The read order in
 * toReadBytesFull fixes the field order on the wire, and the sender must write the fields in that
 * order.
 */
using ShineEngine;

/// <summary>
/// 初始化老虎机抽奖数据
/// </summary>
public class InitSpinLotteryDataResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15436;

	/** 老虎机ID */
	public int functionID;
	/** 数据 */
	public LuckSpinOneData oneData;

	public InitSpinLotteryDataResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "InitSpinLotteryDataResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		functionID=stream.readInt();

		BaseData arg2;

		// A null from the stream leaves oneData null. A different runtime type is accepted only if
		// LuckSpinOneData derives from it, and is then passed through shadowCopy into a new
		// instance.
		if((arg2=stream.readDataFullNotNull())!=null)
		{
			if(arg2 is LuckSpinOneData)
			{
				oneData=(LuckSpinOneData)arg2;
			}
			else
			{
				oneData=new LuckSpinOneData();
				if(!(arg2.GetType().IsAssignableFrom(typeof(LuckSpinOneData))))
				{
					stream.throwTypeReadError(typeof(LuckSpinOneData),arg2.GetType());
				}
	
				oneData.shadowCopy(arg2);
			}
		}
		else
		{
			oneData=null;
		}

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("oneData");
		writer.sb.Append(':');
		if(oneData!=null)
		{
			oneData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("LuckSpinOneData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		oneData=null;
	}

	protected override void execute()
	{
		hme.luckSpin.initSpinLotteryData(functionID,oneData);
	}
}
