/*
 * Serializable login result: the game server's host and port, an int token, the area ID and an
 * optional nested ClientVersionData. Besides the BaseData pattern shared with the other records,
 * every method handles the nested version on its own: a presence flag in the byte forms, a clone
 * on deep copy, dataEquals on compare, and release into the pool on recycle.
 */
using System;
using ShineEngine;

/// <summary>
/// 客户端http登录结果数据
/// </summary>
public class ClientLoginResultData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6092;

	/// <summary>
	/// 游戏服地址
	/// </summary>
	public string host;

	/// <summary>
	/// 游戏服端口
	/// </summary>
	public int port;

	/// <summary>
	/// 登录令牌
	/// </summary>
	public int token;

	/// <summary>
	/// 区ID
	/// </summary>
	public int areaID;

	/// <summary>
	/// 版本信息
	/// </summary>
	public ClientVersionData version;

	public ClientLoginResultData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ClientLoginResultData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		host=stream.readUTF();

		port=stream.readInt();

		token=stream.readInt();

		areaID=stream.readInt();

		// A boolean precedes the nested record: false means null, and true means a full data
		// object follows.
		if(stream.readBoolean())
		{
			// The nested object's type comes from the stream, and anything other than
			// ClientVersionData is reported through throwTypeReadError.
			BaseData versionT=stream.readDataFullNotNull();
			if(versionT!=null && !(versionT is ClientVersionData))
			{
				stream.throwTypeReadError(typeof(ClientVersionData),versionT.GetType());
			}
			version=(ClientVersionData)versionT;
		}
		else
		{
			version=null;
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(host ?? "");

		stream.writeInt(port);

		stream.writeInt(token);

		stream.writeInt(areaID);

		// The nested record is written as a flag followed by the data, the exact shape the readers
		// expect, so a null version writes just false.
		if(version!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataFullNotNull(version);
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		host=stream.readUTF();

		port=stream.readInt();

		token=stream.readInt();

		areaID=stream.readInt();

		if(stream.readBoolean())
		{
			// The simple form uses the simple nested reader, so simple and full bytes must not be
			// mixed.
			BaseData versionT=stream.readDataSimpleNotNull();
			if(versionT!=null && !(versionT is ClientVersionData))
			{
				stream.throwTypeReadError(typeof(ClientVersionData),versionT.GetType());
			}
			version=(ClientVersionData)versionT;
		}
		else
		{
			version=null;
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeUTF(host ?? "");

		stream.writeInt(port);

		stream.writeInt(token);

		stream.writeInt(areaID);

		if(version!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataSimpleNotNull(version);
		}
		else
		{
			stream.writeBoolean(false);
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is ClientLoginResultData))
			return;

		ClientLoginResultData mData=(ClientLoginResultData)data;

		host=mData.host;
		port=mData.port;
		token=mData.token;
		areaID=mData.areaID;
		// The shallow copy shares one version object with the source, so a change made through
		// either record reaches both.
		version=mData.version;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ClientLoginResultData))
			return;

		ClientLoginResultData mData=(ClientLoginResultData)data;

		host=mData.host;
		port=mData.port;
		token=mData.token;
		areaID=mData.areaID;
		// The deep copy takes version.clone() in place of the reference that the shallow copy
		// shares.
		version=mData.version!=null ? (ClientVersionData)mData.version.clone() : null;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		ClientLoginResultData mData=(ClientLoginResultData)data;

		if(host!=mData.host)
			return false;

		if(port!=mData.port)
			return false;

		if(token!=mData.token)
			return false;

		if(areaID!=mData.areaID)
			return false;

		// The check is null-aware: two nulls are equal, one null is not, and otherwise the nested
		// dataEquals decides.
		if(version!=null ? !version.dataEquals(mData.version) : mData.version!=null)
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
		writer.sb.Append("host");
		writer.sb.Append(':');
		writer.sb.Append(host);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("port");
		writer.sb.Append(':');
		writer.sb.Append(port);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("token");
		writer.sb.Append(':');
		writer.sb.Append(token);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("areaID");
		writer.sb.Append(':');
		writer.sb.Append(areaID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("version");
		writer.sb.Append(':');
		// A null version prints a ClientVersionData=null marker in place of the nested dump.
		if(version!=null)
		{
			version.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ClientVersionData=null");
		}
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		// Only host gets a default, and version stays null until it is set or read.
		host="";
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		host=null;
		port=0;
		token=0;
		areaID=0;
		// The nested version is released into the same pool before its reference is cleared.
		if(version!=null)
		{
			version.release(pool);
			version=null;
		}
	}
}
