/*
 * Holds one activity's timing record: an initialized flag, an end time and a trigger count. It
 * reads and writes them in framed full and unframed simple binary forms, copies, compares and
 * prints them. In every path isInit comes first, then endTime and triggerTimes.
 */
using ShineEngine;

/// <summary>
/// 单个活动的动态时间(data)
/// </summary>
public class DynamicActivityTimeOneData : BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6397;
	/// <summary>
	/// 活动结束时间
	/// </summary>
	public long endTime;
	/// <summary>
	/// 是否初始化过
	/// </summary>
	public bool isInit;
	/// <summary>
	/// 触发次数
	/// </summary>
	public int triggerTimes;
	
	public DynamicActivityTimeOneData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DynamicActivityTimeOneData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		// The stream order is boolean, long, int, which differs from the order the fields are
		// declared in, so the writers must use the same sequence.
		isInit=stream.readBoolean();
		
		endTime=stream.readLong();
		
		triggerTimes=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeBoolean(isInit);
		
		stream.writeLong(endTime);
		
		stream.writeInt(triggerTimes);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple read skips framing but keeps the boolean, long, int order.
		isInit=stream.readBoolean();
		
		endTime=stream.readLong();
		
		triggerTimes=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeBoolean(isInit);
		
		stream.writeLong(endTime);
		
		stream.writeInt(triggerTimes);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DynamicActivityTimeOneData))
			return;
		
		DynamicActivityTimeOneData mData=(DynamicActivityTimeOneData)data;
		
		// All three fields are values, so toShadowCopy and toCopy give the same result.
		isInit=mData.isInit;
		
		endTime=mData.endTime;
		
		triggerTimes=mData.triggerTimes;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is DynamicActivityTimeOneData))
			return;
		
		DynamicActivityTimeOneData mData=(DynamicActivityTimeOneData)data;
		
		isInit=mData.isInit;
		
		endTime=mData.endTime;
		
		triggerTimes=mData.triggerTimes;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		DynamicActivityTimeOneData mData=(DynamicActivityTimeOneData)data;
		
		// There is no type check: a different BaseData type makes the cast throw.
		if(this.isInit!=mData.isInit)
		{
			return false;
		}
		
		if(this.endTime!=mData.endTime)
		{
			return false;
		}
		
		if(this.triggerTimes!=mData.triggerTimes)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("isInit");
		writer.sb.Append(':');
		writer.sb.Append(isInit);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("endTime");
		writer.sb.Append(':');
		writer.sb.Append(endTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("triggerTimes");
		writer.sb.Append(':');
		writer.sb.Append(triggerTimes);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Resets the fields to false and zero so a pooled instance matches a newly built one.
		isInit=false;
		endTime=0L;
		triggerTimes=0;
	}
	
	
}
