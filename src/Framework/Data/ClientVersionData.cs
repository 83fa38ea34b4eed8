/*
 * Carries current and minimum app and resource version numbers plus a download address string,
 * registered under dataID 6094. Both byte layouts write the four ints in a fixed order and then
 * the string. The full layout also wraps them in object markers. A null string is written as
 * empty. Shallow and deep copy do the same field assignments, since every field is an int or an
 * immutable string. Release zeroes the ints and nulls the string, while initDefault sets the
 * string to empty.
 */
using System;
using ShineEngine;

/// <summary>
/// 客户端版本数据
/// </summary>
public class ClientVersionData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6094;

	/// <summary>
	/// 当前app版本
	/// </summary>
	public int currentAppVersion;

	/// <summary>
	/// 最低app版本
	/// </summary>
	public int leastAppVersion;

	/// <summary>
	/// 当前资源版本
	/// </summary>
	public int currentResourceVersion;

	/// <summary>
	/// 最低资源版本
	/// </summary>
	public int leastResourceVersion;

	/// <summary>
	/// 新app下载地址
	/// </summary>
	public string appDownloadURL;

	/// <summary>
	/// Setting _dataID ties instances to the constant that identifies this type.
	/// </summary>
	public ClientVersionData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// Returns the literal class name rather than reading it from the runtime type.
	/// </summary>
	public override string getDataClassName()
	{
		return "ClientVersionData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// The read order is current app, least app, current resource, least resource, then the
		// string; it must match toWriteBytesFull.
		currentAppVersion=stream.readInt();

		leastAppVersion=stream.readInt();

		currentResourceVersion=stream.readInt();

		leastResourceVersion=stream.readInt();

		appDownloadURL=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(currentAppVersion);

		stream.writeInt(leastAppVersion);

		stream.writeInt(currentResourceVersion);

		stream.writeInt(leastResourceVersion);

		// A null string is written as "", so a null value reads back as "".
		stream.writeUTF(appDownloadURL ?? "");

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		currentAppVersion=stream.readInt();

		leastAppVersion=stream.readInt();

		currentResourceVersion=stream.readInt();

		leastResourceVersion=stream.readInt();

		// Same field order as the full read, but without object markers.
		appDownloadURL=stream.readUTF();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(currentAppVersion);

		stream.writeInt(leastAppVersion);

		stream.writeInt(currentResourceVersion);

		stream.writeInt(leastResourceVersion);

		stream.writeUTF(appDownloadURL ?? "");
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is ClientVersionData))
			return;

		ClientVersionData mData=(ClientVersionData)data;

		currentAppVersion=mData.currentAppVersion;
		leastAppVersion=mData.leastAppVersion;
		currentResourceVersion=mData.currentResourceVersion;
		leastResourceVersion=mData.leastResourceVersion;
		appDownloadURL=mData.appDownloadURL;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ClientVersionData))
			return;

		ClientVersionData mData=(ClientVersionData)data;

		// The deep copy matches the shallow one here: ints copy by value, and a shared string
		// reference cannot be changed through either instance.
		currentAppVersion=mData.currentAppVersion;
		leastAppVersion=mData.leastAppVersion;
		currentResourceVersion=mData.currentResourceVersion;
		leastResourceVersion=mData.leastResourceVersion;
		appDownloadURL=mData.appDownloadURL;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		ClientVersionData mData=(ClientVersionData)data;

		if(currentAppVersion!=mData.currentAppVersion)
			return false;

		if(leastAppVersion!=mData.leastAppVersion)
			return false;

		if(currentResourceVersion!=mData.currentResourceVersion)
			return false;

		if(leastResourceVersion!=mData.leastResourceVersion)
			return false;

		// String != compares contents, but null and "" differ, so a released instance (null) is
		// not equal to a freshly initialized one ("").
		if(appDownloadURL!=mData.appDownloadURL)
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
		writer.sb.Append("currentAppVersion");
		writer.sb.Append(':');
		writer.sb.Append(currentAppVersion);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("leastAppVersion");
		writer.sb.Append(':');
		writer.sb.Append(leastAppVersion);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("currentResourceVersion");
		writer.sb.Append(':');
		writer.sb.Append(currentResourceVersion);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("leastResourceVersion");
		writer.sb.Append(':');
		writer.sb.Append(leastResourceVersion);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("appDownloadURL");
		writer.sb.Append(':');
		// Appending a null string adds nothing, so a null value prints as an empty value after the
		// colon.
		writer.sb.Append(appDownloadURL);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		// Starts the string as "" rather than null; toRelease sets it back to null.
		appDownloadURL="";
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// All version numbers return to 0 before the instance goes back to the pool.
		currentAppVersion=0;
		leastAppVersion=0;
		currentResourceVersion=0;
		leastResourceVersion=0;
		appDownloadURL=null;
	}
}
