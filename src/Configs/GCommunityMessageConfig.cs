/*
 * Holds communityMessage rows (id, text, type) in a static id-keyed map and builds a second index
 * that groups rows by type. afterReadConfigAll rebuilds that index from the id map, so it must run
 * after the map is set or merged. Rows added later stay out of GetMessageList until it runs again.
 */
using System;
using ShineEngine;

/// <summary>
/// communityMessage表配置
/// </summary>
public class GCommunityMessageConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// messagetext
	/// </summary>
	public string messagetext;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// 类型->按id排的消息组
	/// </summary>
	private static IntObjectMap<SList<GCommunityMessageConfig>> _typeDic=new IntObjectMap<SList<GCommunityMessageConfig>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GCommunityMessageConfig> _dic=new IntObjectMap<GCommunityMessageConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GCommunityMessageConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GCommunityMessageConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GCommunityMessageConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gCommunityMessage");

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
		// A fresh map replaces the old index, so types whose rows were all removed do not linger.
		_typeDic=new IntObjectMap<SList<GCommunityMessageConfig>>();

		// Walking the keys in ascending order keeps each type's list sorted by id. For example,
		// ids 5 (type 1), 2 (type 2) and 3 (type 1) give type 1 → [3, 5] and type 2 → [2].
		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GCommunityMessageConfig config=_dic.get(keys.get(i));
			_typeDic.computeIfAbsent(config.type,k=>new SList<GCommunityMessageConfig>()).add(config);
		}
	}

	/// <summary>
	/// 获取类型的消息组(没有为空组)
	/// </summary>
	public static SList<GCommunityMessageConfig> GetMessageList(int type)
	{
		SList<GCommunityMessageConfig> re=_typeDic.get(type);

		// An unknown type gets a new empty list on each call, so adding to it stores nothing. A
		// known type returns the shared indexed list itself.
		if(re==null)
			return new SList<GCommunityMessageConfig>();

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		messagetext=stream.readUTF();

		type=stream.readInt();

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

		stream.writeUTF(messagetext);

		stream.writeInt(type);

		stream.endWriteObj(_off);
	}
}
