/*
 * Stores friend-moments message rows in a static map keyed by id, and builds a second index from
 * moment id to that moment's messages. setGDic replaces the map outright, while addGDic merges
 * rows into it and then deletes the keys on the table's removal list. getMomentList only reads the
 * index that afterReadConfigAll last built, so that method has to run again whenever the map
 * changes. Each row is stored as one object, and toReadBytesFull reads its fields in the same
 * order toWriteBytesFull writes them.
 */
using System;
using ShineEngine;

/// <summary>
/// friendMomentsMessage表配置
/// </summary>
public class GFriendMomentsMessageConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// monments id
	/// </summary>
	public int monmentsID;

	/// <summary>
	/// npc id
	/// </summary>
	public int npcID;

	/// <summary>
	/// show before player
	/// </summary>
	public bool showBeforePlayer;

	/// <summary>
	/// show delay second time
	/// </summary>
	public int showDelaySecondTime;

	/// <summary>
	/// 朋友圈id->按id排的留言
	/// </summary>
	private static IntObjectMap<SList<GFriendMomentsMessageConfig>> _momentDic=new IntObjectMap<SList<GFriendMomentsMessageConfig>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GFriendMomentsMessageConfig> _dic=new IntObjectMap<GFriendMomentsMessageConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFriendMomentsMessageConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GFriendMomentsMessageConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GFriendMomentsMessageConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFriendMomentsMessage");

		// A null removal list means there is nothing to delete, so the merged rows stay as they
		// are.
		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// The index is rebuilt from scratch, so a moment whose messages were all removed keeps no
		// stale list.
		_momentDic=new IntObjectMap<SList<GFriendMomentsMessageConfig>>();

		// Sorted keys give each moment's list ascending ids; for example, ids 7, 3 and 5 under
		// moment 2 become [3,5,7].
		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GFriendMomentsMessageConfig config=_dic.get(keys.get(i));
			// The list is created the first time a moment id is seen, and each later row for that
			// moment is appended to it.
			_momentDic.computeIfAbsent(config.monmentsID,k=>new SList<GFriendMomentsMessageConfig>()).add(config);
		}
	}

	/// <summary>
	/// 获取朋友圈的留言(没有为空组)
	/// </summary>
	public static SList<GFriendMomentsMessageConfig> getMomentList(int momentsID)
	{
		SList<GFriendMomentsMessageConfig> re=_momentDic.get(momentsID);

		// An unknown moment gets a fresh empty list, so callers never get null. A known moment
		// returns the shared index list, so changing it changes the index.
		if(re==null)
			return new SList<GFriendMomentsMessageConfig>();

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The offset returned here must be passed to the matching endReadObj that closes this
		// object.
		int _off=stream.startReadObj();

		// This read order must match the write order in toWriteBytesFull exactly.
		id=stream.readInt();

		monmentsID=stream.readInt();

		npcID=stream.readInt();

		showBeforePlayer=stream.readBoolean();

		showDelaySecondTime=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(id);

		stream.writeInt(monmentsID);

		stream.writeInt(npcID);

		stream.writeBoolean(showBeforePlayer);

		stream.writeInt(showDelaySecondTime);

		stream.endWriteObj(_off);
	}
}
