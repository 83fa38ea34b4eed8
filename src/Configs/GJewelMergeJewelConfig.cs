/*
 * Stores jewelMergeJewel rows by id and builds four lookup indexes over them: by packed type and
 * level, by item id, item ids per type in level order, and highest level per type.
 * afterReadConfigAll rebuilds all four from the current main map, so it has to run after setGDic
 * or addGDic, since neither of those touches the indexes. getByTypeLevel, getJewelIdsByType and
 * isMaxLevel read only the indexes.
 */
using System;
using ShineEngine;

/// <summary>
/// jewelMergeJewel表配置
/// </summary>
public class GJewelMergeJewelConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// conversion currency num
	/// </summary>
	public int conversionCurrencyNum;

	/// <summary>
	/// front effect type
	/// </summary>
	public int frontEffectType;

	/// <summary>
	/// item id
	/// </summary>
	public int itemId;

	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// path
	/// </summary>
	public string path;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// (类型,等级)->配置
	/// </summary>
	private static LongObjectMap<GJewelMergeJewelConfig> _typeLevelDic=new LongObjectMap<GJewelMergeJewelConfig>();

	/// <summary>
	/// 物品id->配置
	/// </summary>
	private static IntObjectMap<GJewelMergeJewelConfig> _itemDic=new IntObjectMap<GJewelMergeJewelConfig>();

	/// <summary>
	/// 类型->按等级排的物品id
	/// </summary>
	private static IntObjectMap<IntList> _typeItemDic=new IntObjectMap<IntList>();

	/// <summary>
	/// 类型->最高等级
	/// </summary>
	private static IntIntMap _maxLevelDic=new IntIntMap();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GJewelMergeJewelConfig> _dic=new IntObjectMap<GJewelMergeJewelConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GJewelMergeJewelConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GJewelMergeJewelConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GJewelMergeJewelConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gJewelMergeJewel");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GJewelMergeJewelConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// New maps are made here, so a rebuild starts empty and rows gone from _dic drop out of
		// every index.
		_typeLevelDic=new LongObjectMap<GJewelMergeJewelConfig>();
		_itemDic=new IntObjectMap<GJewelMergeJewelConfig>();
		_typeItemDic=new IntObjectMap<IntList>();
		_maxLevelDic=new IntIntMap();

		SList<GJewelMergeJewelConfig> list=_dic.getValueList();
		// Sorting by ascending level keeps each type's id list in level order. It also means the
		// last level put for a type, which is its highest, is the one left in _maxLevelDic.
		list.sort((a,b)=>a.level.CompareTo(b.level));

		for(int i=0,len=list.size();i<len;++i)
		{
			GJewelMergeJewelConfig config=list.get(i);
			// Type goes in the high 32 bits and level in the low 32, and the uint cast stops a
			// negative level from sign-extending over the type bits. For example, type 2 and level
			// 5 give 8589934597. Two rows with the same type and level share one key, so only one
			// of them stays.
			_typeLevelDic.put((long)config.type<<32 | (uint)config.level,config);
			_itemDic.put(config.itemId,config);
			_typeItemDic.computeIfAbsent(config.type,k=>new IntList()).add(config.itemId);
			_maxLevelDic.put(config.type,config.level);
		}
	}

	/// <summary>
	/// 按类型与等级获取
	/// </summary>
	public static GJewelMergeJewelConfig getByTypeLevel(int type,int level)
	{
		// This must pack the key exactly as afterReadConfigAll does, or every lookup misses.
		return _typeLevelDic.get((long)type<<32 | (uint)level);
	}

	/// <summary>
	/// 获取类型的物品id(按等级排,没有为空组)
	/// </summary>
	public static IntList getJewelIdsByType(int type)
	{
		IntList re=_typeItemDic.get(type);

		// A miss returns a new empty list. A hit returns the stored index list itself, so changing
		// it changes the index.
		if(re==null)
			return new IntList();

		return re;
	}

	/// <summary>
	/// 物品是否已是所在类型的最高等级(没有配置为false)
	/// </summary>
	public static bool isMaxLevel(int itemId)
	{
		GJewelMergeJewelConfig config=_itemDic.get(itemId);

		if(config==null)
			return false;

		// A level equal to the type's recorded highest counts as max. For example, if a type has
		// levels 1 to 4, an item at level 4 gives true and an item at level 3 gives false.
		return config.level>=_maxLevelDic.get(config.type);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		conversionCurrencyNum=stream.readInt();

		frontEffectType=stream.readInt();

		itemId=stream.readInt();

		level=stream.readInt();

		path=stream.readUTF();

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

		stream.writeInt(conversionCurrencyNum);

		stream.writeInt(frontEffectType);

		stream.writeInt(itemId);

		stream.writeInt(level);

		stream.writeUTF(path);

		stream.writeInt(type);

		stream.endWriteObj(_off);
	}
}
