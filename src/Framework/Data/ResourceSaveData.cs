/*
 * Records one resource bundle's name, size in bytes, version and location state. Both byte layouts
 * write the name as a string followed by three ints, and the full layout wraps them in object
 * markers. A null name is written as empty. Shallow and deep copy do identical assignments, since
 * every field is an int or an immutable string.
 */
using System;
using ShineEngine;

/// <summary>
/// 资源包存储数据(名字,大小,版本,所在位置)
/// </summary>
public class ResourceSaveData:BaseData
{
	/// <summary>
	/// 资源包名
	/// </summary>
	public string name;

	/// <summary>
	/// 大小(字节)
	/// </summary>
	public int size;

	/// <summary>
	/// 资源版本
	/// </summary>
	public int version;

	/// <summary>
	/// 所在位置(0:不在本地,1:已下载到可写目录,2:在包内)
	/// </summary>
	public int state;

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// The read order is name, size, version, state; it must match toWriteBytesFull.
		name=stream.readUTF();

		size=stream.readInt();

		version=stream.readInt();

		// Any int is stored as read; no range check limits state to the documented values.
		state=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// A null name is written as "", so it reads back as "".
		stream.writeUTF(name ?? "");

		stream.writeInt(size);

		stream.writeInt(version);

		stream.writeInt(state);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		name=stream.readUTF();

		size=stream.readInt();

		// Same order as the full read, without object markers.
		version=stream.readInt();

		state=stream.readInt();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeUTF(name ?? "");

		stream.writeInt(size);

		stream.writeInt(version);

		stream.writeInt(state);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is ResourceSaveData))
			return;

		ResourceSaveData mData=(ResourceSaveData)data;

		name=mData.name;
		size=mData.size;
		version=mData.version;
		state=mData.state;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ResourceSaveData))
			return;

		ResourceSaveData mData=(ResourceSaveData)data;

		// Identical to the shallow copy, because a shared string reference cannot be changed
		// through either instance.
		name=mData.name;
		size=mData.size;
		version=mData.version;
		state=mData.state;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		ResourceSaveData mData=(ResourceSaveData)data;

		// String != compares contents; null and "" count as different.
		if(name!=mData.name)
			return false;

		if(size!=mData.size)
			return false;

		if(version!=mData.version)
			return false;

		if(state!=mData.state)
			return false;

		return true;
	}

	/// <summary>
	/// 写入字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("name");
		writer.sb.Append(':');
		writer.sb.Append(name);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("size");
		writer.sb.Append(':');
		writer.sb.Append(size);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("version");
		writer.sb.Append(':');
		writer.sb.Append(version);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("state");
		writer.sb.Append(':');
		writer.sb.Append(state);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		// Starts the name as "", while toRelease sets it to null.
		name="";
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Every field returns to its zero state before the instance goes back to the pool.
		name=null;
		size=0;
		version=0;
		state=0;
	}
}
