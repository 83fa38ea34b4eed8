/*
 * Serializable login record: account ID, platform, a guest ID, area, device type and identifier,
 * app and resource versions, and language. It follows the BaseData pattern, and its full and
 * simple byte forms, copy, equality, text dump, defaults and pool release each cover all nine
 * fields in one fixed order.
 */
using System;
using ShineEngine;

/// <summary>
/// 客户端登录数据(http登录时发送)
/// </summary>
public class ClientLoginData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6090;

	/// <summary>
	/// 用户ID
	/// </summary>
	public string uid;

	/// <summary>
	/// 平台类型
	/// </summary>
	public string platform;

	/// <summary>
	/// 游客UID(设备生成)
	/// </summary>
	public string visitorUID;

	/// <summary>
	/// 区ID
	/// </summary>
	public int areaID;

	/// <summary>
	/// 设备类型(平台)
	/// </summary>
	public int deviceType;

	/// <summary>
	/// 设备唯一标识
	/// </summary>
	public string deviceUniqueIdentifier;

	/// <summary>
	/// app版本
	/// </summary>
	public int appVersion;

	/// <summary>
	/// 资源版本
	/// </summary>
	public int resourceVersion;

	/// <summary>
	/// 语言
	/// </summary>
	public int languageType;

	public ClientLoginData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ClientLoginData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// startReadObj returns an offset that endReadObj takes back to close the object, and the
		// nine reads must match the write order of toWriteBytesFull field for field.
		int _off=stream.startReadObj();

		uid=stream.readUTF();

		platform=stream.readUTF();

		visitorUID=stream.readUTF();

		areaID=stream.readInt();

		deviceType=stream.readInt();

		deviceUniqueIdentifier=stream.readUTF();

		appVersion=stream.readInt();

		resourceVersion=stream.readInt();

		languageType=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// Each string falls back to empty when null, so the stream never holds a null string and a
		// null field reads back as an empty one.
		stream.writeUTF(uid ?? "");

		stream.writeUTF(platform ?? "");

		stream.writeUTF(visitorUID ?? "");

		// The order matters from here on: two ints, then the identifier string, then three ints,
		// and swapping any two breaks decoding with toReadBytesFull.
		stream.writeInt(areaID);

		stream.writeInt(deviceType);

		stream.writeUTF(deviceUniqueIdentifier ?? "");

		stream.writeInt(appVersion);

		stream.writeInt(resourceVersion);

		stream.writeInt(languageType);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// These are the same fields in the same order as the full form but without the object
		// wrapper, so simple bytes must be read with this method.
		uid=stream.readUTF();

		platform=stream.readUTF();

		visitorUID=stream.readUTF();

		areaID=stream.readInt();

		deviceType=stream.readInt();

		deviceUniqueIdentifier=stream.readUTF();

		appVersion=stream.readInt();

		resourceVersion=stream.readInt();

		languageType=stream.readInt();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeUTF(uid ?? "");

		stream.writeUTF(platform ?? "");

		stream.writeUTF(visitorUID ?? "");

		stream.writeInt(areaID);

		stream.writeInt(deviceType);

		stream.writeUTF(deviceUniqueIdentifier ?? "");

		stream.writeInt(appVersion);

		stream.writeInt(resourceVersion);

		stream.writeInt(languageType);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		// If the source is another type, only the base fields are copied.
		if(!(data is ClientLoginData))
			return;

		ClientLoginData mData=(ClientLoginData)data;

		uid=mData.uid;
		platform=mData.platform;
		visitorUID=mData.visitorUID;
		areaID=mData.areaID;
		deviceType=mData.deviceType;
		deviceUniqueIdentifier=mData.deviceUniqueIdentifier;
		appVersion=mData.appVersion;
		resourceVersion=mData.resourceVersion;
		languageType=mData.languageType;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ClientLoginData))
			return;

		ClientLoginData mData=(ClientLoginData)data;

		// No field holds a nested data object, so the deep copy assigns the same values as the
		// shallow one, and the shared strings are immutable.
		uid=mData.uid;
		platform=mData.platform;
		visitorUID=mData.visitorUID;
		areaID=mData.areaID;
		deviceType=mData.deviceType;
		deviceUniqueIdentifier=mData.deviceUniqueIdentifier;
		appVersion=mData.appVersion;
		resourceVersion=mData.resourceVersion;
		languageType=mData.languageType;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		ClientLoginData mData=(ClientLoginData)data;

		// The comparison stops at the first differing field, and strings compare by content.
		if(uid!=mData.uid)
			return false;

		if(platform!=mData.platform)
			return false;

		if(visitorUID!=mData.visitorUID)
			return false;

		if(areaID!=mData.areaID)
			return false;

		if(deviceType!=mData.deviceType)
			return false;

		if(deviceUniqueIdentifier!=mData.deviceUniqueIdentifier)
			return false;

		if(appVersion!=mData.appVersion)
			return false;

		if(resourceVersion!=mData.resourceVersion)
			return false;

		if(languageType!=mData.languageType)
			return false;

		return true;
	}

	/// <summary>
	/// 写入字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		// Each field is written as a tabbed name:value line, and a null string appends nothing
		// after the colon.
		writer.writeTabs();
		writer.sb.Append("uid");
		writer.sb.Append(':');
		writer.sb.Append(uid);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("platform");
		writer.sb.Append(':');
		writer.sb.Append(platform);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("visitorUID");
		writer.sb.Append(':');
		writer.sb.Append(visitorUID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("areaID");
		writer.sb.Append(':');
		writer.sb.Append(areaID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("deviceType");
		writer.sb.Append(':');
		writer.sb.Append(deviceType);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("deviceUniqueIdentifier");
		writer.sb.Append(':');
		writer.sb.Append(deviceUniqueIdentifier);
		writer.writeEnter();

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
		writer.sb.Append("languageType");
		writer.sb.Append(':');
		writer.sb.Append(languageType);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		// Only the four strings get defaults, set to empty rather than null.
		uid="";
		platform="";
		visitorUID="";
		deviceUniqueIdentifier="";
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Every field goes back to null or zero before the instance returns to the pool.
		uid=null;
		platform=null;
		visitorUID=null;
		areaID=0;
		deviceType=0;
		deviceUniqueIdentifier=null;
		appVersion=0;
		resourceVersion=0;
		languageType=0;
	}
}
