/*
 * Bundles an optional nested PlayerListData with a millisecond server time and a new-create flag,
 * registered under dataID 6093. In both byte layouts, a boolean presence flag comes first. When it
 * is true, the nested object follows, then the long and the bool. Reads check that the nested
 * object has the expected type before casting. A deep copy clones the nested object, a shallow
 * copy shares it, and release hands it to the pool.
 */
using System;
using ShineEngine;

/// <summary>
/// 角色登录数据(角色全部数据与登录时刻)
/// </summary>
public class PlayerLoginData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6093;

	/// <summary>
	/// 角色数据
	/// </summary>
	public PlayerListData listData;

	/// <summary>
	/// 服务器时间(毫秒)
	/// </summary>
	public long serverTime;

	/// <summary>
	/// 是否新创建
	/// </summary>
	public bool isNewCreate;

	/// <summary>
	/// Setting _dataID ties instances to the constant that identifies this type.
	/// </summary>
	public PlayerLoginData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "PlayerLoginData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// A false flag means no nested bytes follow, and listData becomes null; a true flag means
		// a full nested object comes next.
		if(stream.readBoolean())
		{
			BaseData listDataT=stream.readDataFullNotNull();
			// A nested object of another type is passed to throwTypeReadError with the expected
			// and actual types, ahead of the cast below.
			if(listDataT!=null && !(listDataT is PlayerListData))
			{
				stream.throwTypeReadError(typeof(PlayerListData),listDataT.GetType());
			}
			listData=(PlayerListData)listDataT;
		}
		else
		{
			listData=null;
		}

		// serverTime is only in place after the flag and any nested object have been fully
		// consumed.
		serverTime=stream.readLong();

		isNewCreate=stream.readBoolean();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(listData!=null)
		{
			// The presence flag must come before the nested object; the reader decides on it
			// whether to read one.
			stream.writeBoolean(true);
			stream.writeDataFullNotNull(listData);
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.writeLong(serverTime);

		stream.writeBoolean(isNewCreate);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		if(stream.readBoolean())
		{
			BaseData listDataT=stream.readDataSimpleNotNull();
			if(listDataT!=null && !(listDataT is PlayerListData))
			{
				stream.throwTypeReadError(typeof(PlayerListData),listDataT.GetType());
			}
			listData=(PlayerListData)listDataT;
		}
		else
		{
			listData=null;
		}

		serverTime=stream.readLong();

		isNewCreate=stream.readBoolean();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		if(listData!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataSimpleNotNull(listData);
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.writeLong(serverTime);

		stream.writeBoolean(isNewCreate);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is PlayerLoginData))
			return;

		PlayerLoginData mData=(PlayerLoginData)data;

		// Both instances now point at the same PlayerListData, so toRelease on either hands that
		// shared object to the pool.
		listData=mData.listData;
		serverTime=mData.serverTime;
		isNewCreate=mData.isNewCreate;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is PlayerLoginData))
			return;

		PlayerLoginData mData=(PlayerLoginData)data;

		// The nested object is cloned, so changes to the copy do not reach the source.
		listData=mData.listData!=null ? (PlayerListData)mData.listData.clone() : null;
		serverTime=mData.serverTime;
		isNewCreate=mData.isNewCreate;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		PlayerLoginData mData=(PlayerLoginData)data;

		// A null nested object matches only null; otherwise PlayerListData.dataEquals decides.
		if(listData!=null ? !listData.dataEquals(mData.listData) : mData.listData!=null)
			return false;

		if(serverTime!=mData.serverTime)
			return false;

		if(isNewCreate!=mData.isNewCreate)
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
		writer.sb.Append("listData");
		writer.sb.Append(':');
		if(listData!=null)
		{
			listData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("PlayerListData=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("serverTime");
		writer.sb.Append(':');
		writer.sb.Append(serverTime);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isNewCreate");
		writer.sb.Append(':');
		writer.sb.Append(isNewCreate);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// listData stays null until it is assigned or read.
		base.initDefault();

	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		if(listData!=null)
		{
			// The nested object is released into the same pool before the reference is dropped.
			listData.release(pool);
			listData=null;
		}
		serverTime=0L;
		isNewCreate=false;
	}
}
