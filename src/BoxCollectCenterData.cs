/*
 * Holds a single global counter, globalNum, with the BaseData hooks that serialize, copy, compare,
 * print and reset it. The full stream methods wrap the one int in startReadObj/startWriteObj
 * offset markers and the simple ones write it bare, so each form reads back only what its own
 * writer produced.
 */
using ShineEngine;

/// <summary>
/// 中心(global)
/// </summary>
public class BoxCollectCenterData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6445;
	
	/// <summary>
	/// 抽奖计数
	/// </summary>
	public int globalNum;
	
	public BoxCollectCenterData()
	{
		// Records this type's ID, 6445, in the inherited _dataID field.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "BoxCollectCenterData";
	}
	
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// endReadObj takes back this offset after the counter is read, matching the
		// startWriteObj/endWriteObj pair in the full write.
		int _off1_=stream.startReadObj();
		
		globalNum=stream.readInt();
		
		stream.endReadObj(_off1_);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1_=stream.startWriteObj();
		
		stream.writeInt(globalNum);
		
		stream.endWriteObj(_off1_);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		globalNum=stream.readInt();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(globalNum);
	}
	/// <summary>
	/// 复制
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BoxCollectCenterData))
			return;
		
		BoxCollectCenterData mData=(BoxCollectCenterData)data;
		
		globalNum=mData.globalNum;
	}
	
	/// <summary>
	/// 复制
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// With only an int field, the deep copy does the same as toShadowCopy.
		if(!(data is BoxCollectCenterData))
			return;
		
		BoxCollectCenterData mData=(BoxCollectCenterData)data;
		
		globalNum=mData.globalNum;
	}
	
	/// <summary>
	/// 数据是否相等判定
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type test, so data must already be a BoxCollectCenterData.
		BoxCollectCenterData mData=(BoxCollectCenterData)data;
		
		if(this.globalNum!=mData.globalNum)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 返回字符串形式(debug用)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("globalNum");
		writer.sb.Append(':');
		writer.sb.Append(globalNum);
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
		// Clears the counter to zero so a pooled object starts from 0.
		globalNum=0;
	}
}
