/*
 * Stores an app version number, a resource version number, a display text and a release flag. Both
 * byte layouts write two ints, then the text, then the bool, and the full layout wraps them in
 * object markers. A null text is written as empty. Shallow and deep copy do identical assignments,
 * since every field is a value or an immutable string. Release clears the fields, and initDefault
 * sets the text to empty.
 */
using System;
using ShineEngine;

/// <summary>
/// 版本存储数据
/// </summary>
public class VersionSaveData:BaseData
{
	/// <summary>
	/// app版本
	/// </summary>
	public int appVersion;

	/// <summary>
	/// 资源版本
	/// </summary>
	public int resourceVersion;

	/// <summary>
	/// 版本显示文本
	/// </summary>
	public string version;

	/// <summary>
	/// 是否正式版
	/// </summary>
	public bool isRelease;

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// The read order is appVersion, resourceVersion, text, flag; it must match
		// toWriteBytesFull.
		appVersion=stream.readInt();

		resourceVersion=stream.readInt();

		version=stream.readUTF();

		isRelease=stream.readBoolean();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(appVersion);

		stream.writeInt(resourceVersion);

		// A null text is written as "", so it reads back as "".
		stream.writeUTF(version ?? "");

		stream.writeBoolean(isRelease);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		appVersion=stream.readInt();

		resourceVersion=stream.readInt();

		version=stream.readUTF();

		// The flag is last in the simple layout too, with no markers around the fields.
		isRelease=stream.readBoolean();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(appVersion);

		stream.writeInt(resourceVersion);

		stream.writeUTF(version ?? "");

		stream.writeBoolean(isRelease);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is VersionSaveData))
			return;

		VersionSaveData mData=(VersionSaveData)data;

		appVersion=mData.appVersion;
		resourceVersion=mData.resourceVersion;
		version=mData.version;
		isRelease=mData.isRelease;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is VersionSaveData))
			return;

		VersionSaveData mData=(VersionSaveData)data;

		appVersion=mData.appVersion;
		resourceVersion=mData.resourceVersion;
		// Matches the shallow copy, because a shared string reference cannot be changed through
		// either instance.
		version=mData.version;
		isRelease=mData.isRelease;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		VersionSaveData mData=(VersionSaveData)data;

		if(appVersion!=mData.appVersion)
			return false;

		if(resourceVersion!=mData.resourceVersion)
			return false;

		// String != compares contents; a released instance (null) differs from an initialized one
		// ("").
		if(version!=mData.version)
			return false;

		if(isRelease!=mData.isRelease)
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
		writer.sb.Append("appVersion");
		writer.sb.Append(':');
		writer.sb.Append(appVersion);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("resourceVersion");
		writer.sb.Append(':');
		writer.sb.Append(resourceVersion);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("version");
		writer.sb.Append(':');
		writer.sb.Append(version);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isRelease");
		writer.sb.Append(':');
		// StringBuilder prints a bool as "True" or "False".
		writer.sb.Append(isRelease);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		// Starts the text as "", while toRelease sets it to null.
		version="";
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// All fields return to zero, null or false before the instance goes back to the pool.
		appVersion=0;
		resourceVersion=0;
		version=null;
		isRelease=false;
	}
}
