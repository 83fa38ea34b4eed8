/*
 * Stores one boolean, isReceive, as BaseData, with full and simple serialization, copy, equality,
 * a text dump and release that each touch only that field.
 */
using ShineEngine;

/// <summary>
/// what's new部分
/// </summary>
public class WhatsnewPartData:BaseData
{
	public const int dataID=13144;
	/// <summary>是否领取</summary>
	public bool isReceive;
	
	/** 构造 */
	public WhatsnewPartData()
	{
		_dataID=13144;
	}
	
	/** 获取数据类名 */
	public override string getDataClassName()
	{
		return "WhatsnewPartData";
	}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form brackets the boolean with startReadObj/endReadObj; the simple form below
		// reads it bare.
		int _off1=stream.startReadObj();
		isReceive=stream.readBoolean();
		
		stream.endReadObj(_off1);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		stream.writeBoolean(isReceive);
		
		stream.endWriteObj(_off1);
	}
	
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Pairs only with toWriteBytesSimple, which writes the same single boolean.
		isReceive=stream.readBoolean();
		
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeBoolean(isReceive);
		
	}
	
	/** 复制(浅拷贝)(悬空引用) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is WhatsnewPartData))
			return;
		
		WhatsnewPartData mData=(WhatsnewPartData)data;
		
		isReceive=mData.isReceive;
	}
	
	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is WhatsnewPartData))
			return;
		
		WhatsnewPartData mData=(WhatsnewPartData)data;
		
		isReceive=mData.isReceive;
	}
	
	/** 数据是否相等 */
	protected override bool toDataEquals(BaseData data)
	{
		WhatsnewPartData mData=(WhatsnewPartData)data;
		if(isReceive!=mData.isReceive)
			return false;
		return true;
	}
	
	/** 写数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("isReceive");
		writer.sb.Append(':');
		writer.sb.Append(isReceive);
		writer.writeEnter();
	}
	
	/** 初始化初值 */
	public override void initDefault()
	{
		
	}
	
	/** 回归默认 */
	protected override void toRelease(DataPool pool)
	{
		// Release resets the flag to false.
		isReceive=false;
	}
}
