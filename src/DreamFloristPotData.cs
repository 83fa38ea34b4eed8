/*
 * Holds one pot record, an int seed id and a long time. It reads and writes them in framed full
 * and unframed simple binary forms, copies, compares and prints them. Every path handles seedId
 * before toPlantTime.
 */
using ShineEngine;

/// <summary>
/// 梦之花-土坑(data)
/// </summary>
public class DreamFloristPotData : BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6395;
	/// <summary>
	/// 种子id
	/// </summary>
	public int seedId;
	/// <summary>
	/// 种植时间
	/// </summary>
	public long toPlantTime;
	
	public DreamFloristPotData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DreamFloristPotData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// startReadObj and endReadObj bracket both fields, as the full writer does.
		int _off1=stream.startReadObj();
		
		seedId=stream.readInt();
		
		toPlantTime=stream.readLong();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(seedId);
		
		stream.writeLong(toPlantTime);
		
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// The simple form has no framing, so the reader and writer must agree on field order.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		seedId=stream.readInt();
		
		toPlantTime=stream.readLong();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(seedId);
		
		stream.writeLong(toPlantTime);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DreamFloristPotData))
			return;
		
		DreamFloristPotData mData=(DreamFloristPotData)data;
		
		seedId=mData.seedId;
		
		toPlantTime=mData.toPlantTime;
		
	}
	
	/// <summary>
	/// Both fields are values, so a copy shares nothing with its source.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DreamFloristPotData))
			return;
		
		DreamFloristPotData mData=(DreamFloristPotData)data;
		
		seedId=mData.seedId;
		
		toPlantTime=mData.toPlantTime;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// There is no type check: the argument must be a DreamFloristPotData, or the cast throws.
		DreamFloristPotData mData=(DreamFloristPotData)data;
		
		if(this.seedId!=mData.seedId)
		{
			return false;
		}
		
		if(this.toPlantTime!=mData.toPlantTime)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("seedId");
		writer.sb.Append(':');
		writer.sb.Append(seedId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("toPlantTime");
		writer.sb.Append(':');
		writer.sb.Append(toPlantTime);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Zeroing both fields makes a released instance equal to a newly built one.
		seedId=0;
		toPlantTime=0L;
	}
	
	
}
