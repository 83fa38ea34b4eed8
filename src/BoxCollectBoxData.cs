/*
 * Holds one box's ID and the end time of its cooldown, with the BaseData hooks that serialize,
 * copy, compare, print and reset those two fields. Every hook handles boxId before cdEndTime, and
 * the full stream methods differ from the simple ones only by the startReadObj/startWriteObj
 * offset markers around the fields.
 */
using ShineEngine;

public class BoxCollectBoxData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6444;
	
	/// <summary>
	/// 盒子ID
	/// </summary>
	public int boxId;
	/// <summary>
	/// 冷却时间
	/// </summary>
	public long cdEndTime;
	
	public BoxCollectBoxData()
	{
		// Records this type's ID, 6444, in the inherited _dataID field.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "BoxCollectBoxData";
	}
	
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset goes back to endReadObj, so a full read must meet a full write with the same
		// order: an int, then a long.
		int _off1_=stream.startReadObj();
		
		boxId=stream.readInt();
		
		cdEndTime=stream.readLong();
		
		stream.endReadObj(_off1_);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1_=stream.startWriteObj();
		
		stream.writeInt(boxId);
		
		stream.writeLong(cdEndTime);
		
		stream.endWriteObj(_off1_);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		boxId=stream.readInt();
		
		cdEndTime=stream.readLong();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(boxId);
		
		stream.writeLong(cdEndTime);
	}
	/// <summary>
	/// 复制
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BoxCollectBoxData))
			return;
		
		BoxCollectBoxData mData=(BoxCollectBoxData)data;
		
		boxId=mData.boxId;
		
		cdEndTime=mData.cdEndTime;
	}
	
	/// <summary>
	/// 复制
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// Both fields are value types, so this deep copy does the same as toShadowCopy.
		if(!(data is BoxCollectBoxData))
			return;
		
		BoxCollectBoxData mData=(BoxCollectBoxData)data;
		
		boxId=mData.boxId;
		
		cdEndTime=mData.cdEndTime;
	}
	
	/// <summary>
	/// 数据是否相等判定
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type test, so data must already be a BoxCollectBoxData.
		BoxCollectBoxData mData=(BoxCollectBoxData)data;
		
		if(this.boxId!=mData.boxId)
			return false;
		
		if(this.cdEndTime!=mData.cdEndTime)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 返回字符串形式(debug用)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("boxId");
		writer.sb.Append(':');
		writer.sb.Append(boxId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("cdEndTime");
		writer.sb.Append(':');
		writer.sb.Append(cdEndTime);
		writer.writeEnter();
		
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Resets both fields to zero before pooling; initDefault has nothing to set, since there
		// are no reference fields.
		boxId=0;
		
		cdEndTime=0L;
	}
}
