/*
 * Serializable offline save: account ID, platform, a PlayerListData snapshot, a
 * ClientOfflineWorkListData of pending works, and a save time in milliseconds. The two nested
 * records are optional, and each method treats them alike: a presence flag before their bytes,
 * shared references on shallow copy, clones on deep copy, null-aware equality, a null marker in
 * the text dump, and pool release on recycle.
 */
using System;
using ShineEngine;

/// <summary>
/// 客户端离线存档(角色数据、待同步事务、本地缓存)
/// </summary>
public class ClientOfflineSaveData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6096;

	/// <summary>
	/// 用户ID
	/// </summary>
	public string uid;

	/// <summary>
	/// 平台类型
	/// </summary>
	public string platform;

	/// <summary>
	/// 角色数据
	/// </summary>
	public PlayerListData listData;

	/// <summary>
	/// 待同步事务
	/// </summary>
	public ClientOfflineWorkListData works;

	/// <summary>
	/// 保存时间(毫秒)
	/// </summary>
	public long saveTime;

	public ClientOfflineSaveData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ClientOfflineSaveData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		uid=stream.readUTF();

		platform=stream.readUTF();

		// listData and works each sit behind a boolean, and false reads as null; saveTime is read
		// only after both so that the positions line up with the writer.
		if(stream.readBoolean())
		{
			// A nested object of the wrong type is reported through throwTypeReadError before the
			// cast.
			BaseData listDataT=stream.readDataFullNotNull();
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

		if(stream.readBoolean())
		{
			BaseData worksT=stream.readDataFullNotNull();
			if(worksT!=null && !(worksT is ClientOfflineWorkListData))
			{
				stream.throwTypeReadError(typeof(ClientOfflineWorkListData),worksT.GetType());
			}
			works=(ClientOfflineWorkListData)worksT;
		}
		else
		{
			works=null;
		}

		saveTime=stream.readLong();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// Null strings are stored as empty, so a null uid comes back as an empty string.
		stream.writeUTF(uid ?? "");

		stream.writeUTF(platform ?? "");

		// With listData set and works null, this writes true, the list bytes, then false, then
		// saveTime.
		if(listData!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataFullNotNull(listData);
		}
		else
		{
			stream.writeBoolean(false);
		}

		if(works!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataFullNotNull(works);
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.writeLong(saveTime);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		uid=stream.readUTF();

		platform=stream.readUTF();

		if(stream.readBoolean())
		{
			// The simple form reads nested records with the simple reader and has no object
			// wrapper, so it only matches toWriteBytesSimple.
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

		if(stream.readBoolean())
		{
			BaseData worksT=stream.readDataSimpleNotNull();
			if(worksT!=null && !(worksT is ClientOfflineWorkListData))
			{
				stream.throwTypeReadError(typeof(ClientOfflineWorkListData),worksT.GetType());
			}
			works=(ClientOfflineWorkListData)worksT;
		}
		else
		{
			works=null;
		}

		saveTime=stream.readLong();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeUTF(uid ?? "");

		stream.writeUTF(platform ?? "");

		if(listData!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataSimpleNotNull(listData);
		}
		else
		{
			stream.writeBoolean(false);
		}

		if(works!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataSimpleNotNull(works);
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.writeLong(saveTime);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is ClientOfflineSaveData))
			return;

		ClientOfflineSaveData mData=(ClientOfflineSaveData)data;

		uid=mData.uid;
		platform=mData.platform;
		// After a shallow copy, both records share one player list and one work list.
		listData=mData.listData;
		works=mData.works;
		saveTime=mData.saveTime;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ClientOfflineSaveData))
			return;

		ClientOfflineSaveData mData=(ClientOfflineSaveData)data;

		uid=mData.uid;
		platform=mData.platform;
		// The deep copy clones each nested record that is not null, and nulls stay null.
		listData=mData.listData!=null ? (PlayerListData)mData.listData.clone() : null;
		works=mData.works!=null ? (ClientOfflineWorkListData)mData.works.clone() : null;
		saveTime=mData.saveTime;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		ClientOfflineSaveData mData=(ClientOfflineSaveData)data;

		if(uid!=mData.uid)
			return false;

		if(platform!=mData.platform)
			return false;

		// Two nulls count as equal and one null as different; otherwise the nested dataEquals
		// decides.
		if(listData!=null ? !listData.dataEquals(mData.listData) : mData.listData!=null)
			return false;

		if(works!=null ? !works.dataEquals(mData.works) : mData.works!=null)
			return false;

		if(saveTime!=mData.saveTime)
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
		writer.sb.Append("listData");
		writer.sb.Append(':');
		// A null nested record prints its type name followed by =null instead of a dump.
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
		writer.sb.Append("works");
		writer.sb.Append(':');
		if(works!=null)
		{
			works.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ClientOfflineWorkListData=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("saveTime");
		writer.sb.Append(':');
		writer.sb.Append(saveTime);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		// Only the strings get defaults, and both nested records stay null.
		uid="";
		platform="";
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		uid=null;
		platform=null;
		// Each nested record is checked for null and then released into the same pool before its
		// reference is dropped.
		if(listData!=null)
		{
			listData.release(pool);
			listData=null;
		}
		if(works!=null)
		{
			works.release(pool);
			works=null;
		}
		saveTime=0L;
	}
}
