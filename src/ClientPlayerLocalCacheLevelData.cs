/*
 * Holds three per-level values, a pass timestamp and two int counters, and moves them between
 * memory, a byte stream, another instance and a text dump. The full and simple stream pairs read
 * and write the same fields in the same order, and the full pair also wraps them in an object
 * frame. toRelease zeroes every field so a pooled instance starts clean. initDefault has nothing
 * to set because all three fields are value types.
 */
using ShineEngine;

/// <summary>
/// 本地缓存玩家关卡数据数据
/// </summary>
public class ClientPlayerLocalCacheLevelData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6320;

	/// <summary>
	/// 通关时间戳
	/// </summary>
	public long passTimeStamp;
	/// <summary>
	/// 失败次数
	/// </summary>
	public int failTimes;
	/// <summary>
	/// 动态广告使用次数
	/// </summary>
	public int dynamicFailTimes;

	/** 构造函数 */
	public ClientPlayerLocalCacheLevelData()
	{
		// Tags the instance with this class's dataID, the value getDataClassName's class is
		// identified by in the base type.
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ClientPlayerLocalCacheLevelData";
	}

	/** 从输入流读取(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The value returned by startReadObj must be handed back to endReadObj after the last
		// field. This pairs with startWriteObj/endWriteObj in toWriteBytesFull.
		int len=stream.startReadObj();

		passTimeStamp=stream.readLong();
		failTimes=stream.readInt();
		dynamicFailTimes=stream.readInt();
		stream.endReadObj(len);
	}

	/** 写入到输出流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();

		stream.writeLong(passTimeStamp);
		stream.writeInt(failTimes);
		stream.writeInt(dynamicFailTimes);
		stream.endWriteObj(pos);
	}

	/** 从输入流读取(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Reads the same fields in the same order as the full reader but without the object frame,
		// so full-format and simple-format methods must be used in matching pairs.
		passTimeStamp=stream.readLong();
		failTimes=stream.readInt();
		dynamicFailTimes=stream.readInt();
	}

	/** 写入到输出流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(passTimeStamp);
		stream.writeInt(failTimes);
		stream.writeInt(dynamicFailTimes);
	}

	/** 复制(潜拷贝)(服务器用) */
	protected override void toShadowCopy(BaseData data)
	{
		// An argument of another type returns early and leaves this instance unchanged.
		if(!(data is ClientPlayerLocalCacheLevelData))
			return;
		
		ClientPlayerLocalCacheLevelData mdata=(ClientPlayerLocalCacheLevelData)data;

		passTimeStamp=mdata.passTimeStamp;
		failTimes=mdata.failTimes;
		dynamicFailTimes=mdata.dynamicFailTimes;
	}

	/** 复制(深拷贝)(服务器用) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is ClientPlayerLocalCacheLevelData))
			return;
		
		ClientPlayerLocalCacheLevelData mdata=(ClientPlayerLocalCacheLevelData)data;

		passTimeStamp=mdata.passTimeStamp;
		failTimes=mdata.failTimes;
		dynamicFailTimes=mdata.dynamicFailTimes;
	}

	/** 数据是否一致(服务器用) */
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the caller must pass a ClientPlayerLocalCacheLevelData.
		ClientPlayerLocalCacheLevelData mData=(ClientPlayerLocalCacheLevelData)data;

		if(passTimeStamp!=mData.passTimeStamp)
			return false;

		if(failTimes!=mData.failTimes)
			return false;

		if(dynamicFailTimes!=mData.dynamicFailTimes)
			return false;

		return true;
	}

	/** 写入数据字符串(服务器用) */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("passTimeStamp");writer.sb.Append(':');writer.sb.Append(passTimeStamp);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("failTimes");writer.sb.Append(':');writer.sb.Append(failTimes);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("dynamicFailTimes");writer.sb.Append(':');writer.sb.Append(dynamicFailTimes);writer.writeEnter();
	}

	/** 初始化初值 */
	public override void initDefault()
	{
	}
	
	/** 回收到对象池 */
	protected override void toRelease(DataPool pool)
	{
		passTimeStamp=0L;
		failTimes=0;
		dynamicFailTimes=0;
	}
}
