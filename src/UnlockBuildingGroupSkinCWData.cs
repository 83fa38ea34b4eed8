/*
 * Extends ClientOfflineWorkData with one int, functionID, and every override lets the base class
 * handle its own fields before handling functionID. On the stream the base data therefore comes
 * before functionID. In the full form the base writes first, and functionID then gets its own
 * object markers. Copies, equality, the text dump and release follow the same base-then-own order.
 */
using ShineEngine;

/// <summary>
/// 激活building组住宅外观客户端离线工作数据
/// </summary>
public class UnlockBuildingGroupSkinCWData:ClientOfflineWorkData
{
	public const int dataID=6166;
	
	/// <summary>
	/// 外观ID
	/// </summary>
	public int functionID;
	public UnlockBuildingGroupSkinCWData()
	{
		_dataID=dataID;
		
	}
	
	public override string getDataClassName()
	{
		return "UnlockBuildingGroupSkinCWData";
	}
	
	/// <summary>
	/// 读取字节流(完整件)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Must run before functionID is read, because the base writer emits its data first.
		base.toReadBytesFull(stream);
		
		var _startPos=stream.startReadObj();
		
		functionID=stream.readInt();
		
		stream.endReadObj(_startPos);
	}
	
	/// <summary>
	/// 写入字节流(完整件)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// Opens a separate marker block that holds only functionID, placed after whatever the base
		// wrote.
		var _startPos=stream.startWriteObj();
		
		stream.writeInt(functionID);
		
		stream.endWriteObj(_startPos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		functionID=stream.readInt();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(functionID);
	}
	
	/// <summary>
	/// collect shadow copy data
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// The base call runs before the type check, so it happens even when data is not this
		// class.
		base.toShadowCopy(data);
		
		if(!(data is UnlockBuildingGroupSkinCWData))
			return;
		
		
		UnlockBuildingGroupSkinCWData mData=(UnlockBuildingGroupSkinCWData)data;
		
		functionID=mData.functionID;
	}
	
	/// <summary>
	/// 复制数据
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is UnlockBuildingGroupSkinCWData))
			return;
		
		
		UnlockBuildingGroupSkinCWData mData=(UnlockBuildingGroupSkinCWData)data;
		
		functionID=mData.functionID;
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// A base mismatch returns false before functionID is compared, and the cast below assumes
		// data is this class.
		if(!base.toDataEquals(data))
			return false;
		
		UnlockBuildingGroupSkinCWData mData=(UnlockBuildingGroupSkinCWData)data;
		
		if(functionID!=mData.functionID)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		
	}
	
	public override void initDefault()
	{
		base.initDefault();
		
	}
	
	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		// Only functionID is reset here, because the base fields are left to base.toRelease.
		functionID=0;
	}
}
