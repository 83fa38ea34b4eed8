/*
 * Carries three integers, funcId, level and enterRate, as a client offline work record and moves
 * them between memory, byte streams, copies and a debug string. Each operation first runs the
 * ClientOfflineWorkData version, so the base fields always come before these three in the stream
 * and in copies. The full and simple read and write pairs keep the same field order, funcId,
 * level, enterRate; a reader in a different order would assign values to the wrong fields.
 */
using System.Runtime.CompilerServices;
using ShineEngine;
/// <summary>
/// 进入关卡参数
/// </summary>
public class MultiCoreEnterLevelCWData:ClientOfflineWorkData
{
	public const int dataID=6440;
	
	///<summary>
	///方案id
	///</summary>
	public int funcId;
	
	///<summary>
	///关卡ID
	///</summary>
	public int level;
	
	///<summary>
	///进入率
	///</summary>
	public int enterRate;
	
	public MultiCoreEnterLevelCWData()
	{
		// The constant dataID is stored in _dataID so the instance carries its type number; each
		// class in this group uses a distinct value.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "MultiCoreEnterLevelCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The full form brackets this class's fields between startReadObj and endReadObj, passing
		// on the field count the start call returns; the simple form reads the bare values.
		int _numField=stream.startReadObj();
		
		funcId=stream.readInt();
		
		level=stream.readInt();
		
		enterRate=stream.readInt();
		
		stream.endReadObj(_numField);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _numField=stream.startWriteObj();
		
		stream.writeInt(funcId);
		
		stream.writeInt(level);
		
		stream.writeInt(enterRate);
		
		stream.endWriteObj(_numField);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		funcId=stream.readInt();
		
		level=stream.readInt();
		
		enterRate=stream.readInt();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(funcId);
		
		stream.writeInt(level);
		
		stream.writeInt(enterRate);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		// When data is of another type only the base fields have been copied, and this class's
		// fields keep their old values.
		if (!(data is MultiCoreEnterLevelCWData))
			return;
		
		MultiCoreEnterLevelCWData mata=(MultiCoreEnterLevelCWData)data;
		
		funcId=mata.funcId;
		
		level=mata.level;
		
		enterRate=mata.enterRate;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if (!(data is MultiCoreEnterLevelCWData))
			return;
		
		MultiCoreEnterLevelCWData mata=(MultiCoreEnterLevelCWData)data;
		
		funcId=mata.funcId;
		
		level=mata.level;
		
		enterRate=mata.enterRate;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		// The cast assumes data is a MultiCoreEnterLevelCWData and is reached only after
		// base.toDataEquals returns true.
		MultiCoreEnterLevelCWData mata=(MultiCoreEnterLevelCWData)data;
		
		if(funcId!=mata.funcId)
			return false;
		
		if(level!=mata.level)
			return false;
		
		if(enterRate!=mata.enterRate)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("enterRate");
		writer.sb.Append(':');
		writer.sb.Append(enterRate);
		writer.writeEnter();
		;
	}
	
	public override void initDefault()
	{
		base.initDefault();
		
		
	}
	
	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Release zeroes every field so a pooled instance carries no values from its previous use.
		funcId=0;
		
		level=0;
		
		enterRate=0;
		
	}
}
