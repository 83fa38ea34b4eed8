/*
 * Serializable record of the last login: account ID, platform, role ID, area, and last login time
 * in milliseconds. It follows the BaseData pattern of full and simple byte forms, copy, equality,
 * text dump, defaults and pool release, and each of these touches the same five fields in the same
 * order.
 */
using System;
using ShineEngine;

/// <summary>
/// 客户端登录缓存数据(本地保存的上次登录信息)
/// </summary>
public class ClientLoginCacheData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6091;

	/// <summary>
	/// 用户ID
	/// </summary>
	public string uid;

	/// <summary>
	/// 平台类型
	/// </summary>
	public string platform;

	/// <summary>
	/// 上次登录的角色ID
	/// </summary>
	public long playerID;

	/// <summary>
	/// 区ID
	/// </summary>
	public int areaID;

	/// <summary>
	/// 上次登录时间(毫秒)
	/// </summary>
	public long lastLoginTime;

	public ClientLoginCacheData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ClientLoginCacheData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The full form wraps the fields between startReadObj and endReadObj using the returned
		// offset, and the fields must be read in exactly the write order of toWriteBytesFull.
		int _off=stream.startReadObj();

		uid=stream.readUTF();

		platform=stream.readUTF();

		playerID=stream.readLong();

		areaID=stream.readInt();

		lastLoginTime=stream.readLong();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// Null strings are written as empty, so after a round trip a null uid or platform reads
		// back as an empty string.
		stream.writeUTF(uid ?? "");

		stream.writeUTF(platform ?? "");

		stream.writeLong(playerID);

		stream.writeInt(areaID);

		stream.writeLong(lastLoginTime);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// The simple form carries the same fields in the same order but without the object
		// wrapper, so it only pairs with toWriteBytesSimple.
		uid=stream.readUTF();

		platform=stream.readUTF();

		playerID=stream.readLong();

		areaID=stream.readInt();

		lastLoginTime=stream.readLong();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeUTF(uid ?? "");

		stream.writeUTF(platform ?? "");

		stream.writeLong(playerID);

		stream.writeInt(areaID);

		stream.writeLong(lastLoginTime);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		// A source of another type leaves these fields untouched after the base copy.
		if(!(data is ClientLoginCacheData))
			return;

		ClientLoginCacheData mData=(ClientLoginCacheData)data;

		uid=mData.uid;
		platform=mData.platform;
		playerID=mData.playerID;
		areaID=mData.areaID;
		lastLoginTime=mData.lastLoginTime;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ClientLoginCacheData))
			return;

		ClientLoginCacheData mData=(ClientLoginCacheData)data;

		// Both copies assign the same values, because the fields are immutable strings and numbers
		// and there is nothing nested to clone.
		uid=mData.uid;
		platform=mData.platform;
		playerID=mData.playerID;
		areaID=mData.areaID;
		lastLoginTime=mData.lastLoginTime;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		// String fields compare by content, since C# != on strings compares their values.
		ClientLoginCacheData mData=(ClientLoginCacheData)data;

		if(uid!=mData.uid)
			return false;

		if(platform!=mData.platform)
			return false;

		if(playerID!=mData.playerID)
			return false;

		if(areaID!=mData.areaID)
			return false;

		if(lastLoginTime!=mData.lastLoginTime)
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
		writer.sb.Append("playerID");
		writer.sb.Append(':');
		writer.sb.Append(playerID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("areaID");
		writer.sb.Append(':');
		writer.sb.Append(areaID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("lastLoginTime");
		writer.sb.Append(':');
		writer.sb.Append(lastLoginTime);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Only the strings get defaults here, and they are set to empty rather than null.
		base.initDefault();

		uid="";
		platform="";
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Every field is reset to zero or null so that a pooled instance carries nothing over from
		// its last use.
		uid=null;
		platform=null;
		playerID=0L;
		areaID=0;
		lastLoginTime=0L;
	}
}
