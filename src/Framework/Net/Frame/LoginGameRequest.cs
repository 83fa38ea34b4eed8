/*
 * Request carrying the login token, user ID, platform and last role ID to the game server. The
 * fields travel in a fixed order (token, uid, platform, playerID) in both byte forms. The full
 * form wraps them in an object block and the simple form does not. The static create fills a new
 * instance directly rather than taking one from a pool.
 */
using System;
using ShineEngine;

/// <summary>
/// 登录游戏服(连上后发送http登录得到的令牌)
/// </summary>
public class LoginGameRequest:GameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=1101;

	/// <summary>
	/// 登录令牌
	/// </summary>
	public int token;

	/// <summary>
	/// 用户ID
	/// </summary>
	public string uid;

	/// <summary>
	/// 平台类型
	/// </summary>
	public string platform;

	/// <summary>
	/// 上次登录的角色ID(无为-1)
	/// </summary>
	public long playerID;

	public LoginGameRequest()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "LoginGameRequest";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// The read order must mirror the write methods: int, string, string, long.
		token=stream.readInt();

		uid=stream.readUTF();

		platform=stream.readUTF();

		playerID=stream.readLong();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(token);

		// A null uid is sent as an empty string, so a request written with null reads back with
		// uid "".
		stream.writeUTF(uid ?? "");

		// The same null-to-empty rule applies to platform.
		stream.writeUTF(platform ?? "");

		stream.writeLong(playerID);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// Same field order as the full read, without the object block.
		token=stream.readInt();

		uid=stream.readUTF();

		platform=stream.readUTF();

		playerID=stream.readLong();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(token);

		stream.writeUTF(uid ?? "");

		stream.writeUTF(platform ?? "");

		stream.writeLong(playerID);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is LoginGameRequest))
			return;

		LoginGameRequest mData=(LoginGameRequest)data;

		token=mData.token;
		uid=mData.uid;
		platform=mData.platform;
		playerID=mData.playerID;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is LoginGameRequest))
			return;

		LoginGameRequest mData=(LoginGameRequest)data;

		// Every field is a value type or a string, so this deep copy makes the same assignments as
		// toShadowCopy.
		token=mData.token;
		uid=mData.uid;
		platform=mData.platform;
		playerID=mData.playerID;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		LoginGameRequest mData=(LoginGameRequest)data;

		if(token!=mData.token)
			return false;

		// String != compares content, so two separately built but equal strings count as equal.
		if(uid!=mData.uid)
			return false;

		if(platform!=mData.platform)
			return false;

		if(playerID!=mData.playerID)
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
		writer.sb.Append("token");
		writer.sb.Append(':');
		writer.sb.Append(token);
		writer.writeEnter();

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
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		// initDefault gives empty strings while toRelease leaves null. Either way, the writers
		// send "".
		uid="";
		platform="";
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		token=0;
		uid=null;
		platform=null;
		playerID=0L;
	}

	/// <summary>
	/// 构造
	/// </summary>
	public static LoginGameRequest create(int token,string uid,string platform,long playerID)
	{
		// Built with new, so this instance does not come from a DataPool.
		LoginGameRequest re=new LoginGameRequest();
		re.token=token;
		re.uid=uid;
		re.platform=platform;
		re.playerID=playerID;
		return re;
	}
}
