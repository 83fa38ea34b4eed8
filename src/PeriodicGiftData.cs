/*
 * Holds one player's periodic gift state as seven numeric fields and fits them into the BaseData
 * lifecycle: binary read and write in a framed (full) and an unframed (simple) form, field copy,
 * field-by-field equality, a readable text dump and a reset on release. The four serializers share
 * one field order. That order puts startTime ahead of version and funcId, though it is declared
 * after them. A reader and a writer that disagree on this order would shift every later value.
 */
using ShineEngine;

/// <summary>
/// 周期礼包玩家数据
///
/// </summary>
public class PeriodicGiftData:BaseData
{
	/** 上次记录登录时间 */
	public long lastRecordLoginTime;
	/** 已经进入的等级数量 */
	public int enterLevelNum;
	/** 当前生效的礼包配置id */
	public int configId;
	/** 配置组下标 */
	public int index;
	/** 配置表版本 */
	public int version;
	/** 功能ID */
	public int funcId;
	/** 礼包开始时间 */
	public long startTime;
	
	/// <summary>
	/// Type identifier that the constructor copies into _dataID. It is a constant, so every
	/// instance carries the same value.
	/// </summary>
	public const int dataID=6404;
	
	public PeriodicGiftData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "PeriodicGiftData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form brackets the fields between startReadObj and endReadObj and passes along
		// the offset from the first call. toReadBytesSimple reads the same fields without that
		// bracket, so the two forms cannot be mixed on one stream.
		int _off6405=stream.startReadObj();
		
		lastRecordLoginTime=stream.readLong();
		enterLevelNum=stream.readInt();
		configId=stream.readInt();
		index=stream.readInt();
		startTime=stream.readLong();
		version=stream.readInt();
		funcId=stream.readInt();
		stream.endReadObj(_off6405);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off6406=stream.startWriteObj();
		
		stream.writeLong(lastRecordLoginTime);
		stream.writeInt(enterLevelNum);
		stream.writeInt(configId);
		stream.writeInt(index);
		stream.writeLong(startTime);
		stream.writeInt(version);
		stream.writeInt(funcId);
		stream.endWriteObj(_off6406);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		lastRecordLoginTime=stream.readLong();
		enterLevelNum=stream.readInt();
		configId=stream.readInt();
		index=stream.readInt();
		startTime=stream.readLong();
		version=stream.readInt();
		funcId=stream.readInt();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		stream.writeLong(lastRecordLoginTime);
		stream.writeInt(enterLevelNum);
		stream.writeInt(configId);
		stream.writeInt(index);
		stream.writeLong(startTime);
		stream.writeInt(version);
		stream.writeInt(funcId);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		// A source of any other type is ignored and every field stays as it was. toCopy below
		// behaves the same way, because all fields are value types and a plain assignment already
		// copies them.
		if(!(data is PeriodicGiftData))
			return;
		
		PeriodicGiftData mData=(PeriodicGiftData)data;
		
		lastRecordLoginTime=mData.lastRecordLoginTime;
		enterLevelNum=mData.enterLevelNum;
		configId=mData.configId;
		index=mData.index;
		startTime=mData.startTime;
		version=mData.version;
		funcId=mData.funcId;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is PeriodicGiftData))
			return;
		
		PeriodicGiftData mData=(PeriodicGiftData)data;
		
		lastRecordLoginTime=mData.lastRecordLoginTime;
		enterLevelNum=mData.enterLevelNum;
		configId=mData.configId;
		index=mData.index;
		startTime=mData.startTime;
		version=mData.version;
		funcId=mData.funcId;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the caller must pass a PeriodicGiftData; any other type
		// throws InvalidCastException. Returns false at the first field that differs.
		PeriodicGiftData mData=(PeriodicGiftData)data;
		
		if(lastRecordLoginTime!=mData.lastRecordLoginTime)
			return false;
		if(enterLevelNum!=mData.enterLevelNum)
			return false;
		if(configId!=mData.configId)
			return false;
		if(index!=mData.index)
			return false;
		if(startTime!=mData.startTime)
			return false;
		if(version!=mData.version)
			return false;
		if(funcId!=mData.funcId)
			return false;
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		
		writer.writeTabs();
		writer.sb.Append("lastRecordLoginTime");
		writer.sb.Append(':');
		writer.sb.Append(lastRecordLoginTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("enterLevelNum");
		writer.sb.Append(':');
		writer.sb.Append(enterLevelNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("configId");
		writer.sb.Append(':');
		writer.sb.Append(configId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("startTime");
		writer.sb.Append(':');
		writer.sb.Append(startTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("version");
		writer.sb.Append(':');
		writer.sb.Append(version);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
	}
	
	
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// Sets every field back to zero so a pooled instance keeps no old values. initDefault above
	/// sets nothing because zero is already each field's default.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		lastRecordLoginTime=0L;
		enterLevelNum=0;
		configId=0;
		index=0;
		startTime=0L;
		version=0;
		funcId=0;
	}
}
