/*
 * Holds shop rows for mini-game play functions and builds three lookup indexes from the id-keyed
 * map. After the map is set or merged, afterReadConfigAll must run to rebuild the indexes. Until
 * then GetAdItemDic, GetPackItemDic and GetMainFuncIdByOpId answer from the previous build or from
 * the empty starting maps. Rows with a positive adPlacement are indexed as one ad item per
 * function id and use type. All other rows go into lists of pack items per function id and use
 * type. Each positive packFunctionId maps back to its row's function id.
 */
using System;
using ShineEngine;

/// <summary>
/// miniGameShop表配置
/// </summary>
public class GMiniGameShopConfig:BaseConfig
{
	/// <summary>
	/// ad placement
	/// </summary>
	public int adPlacement;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item title
	/// </summary>
	public string itemTitle;

	/// <summary>
	/// pack function id
	/// </summary>
	public int packFunctionId;

	/// <summary>
	/// use type
	/// </summary>
	public int useType;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// 玩法功能id->(使用类型->广告道具配置)
	/// </summary>
	private static IntObjectMap<IntObjectMap<GMiniGameShopConfig>> _adDic=new IntObjectMap<IntObjectMap<GMiniGameShopConfig>>();

	/// <summary>
	/// 玩法功能id->(使用类型->礼包道具配置组)
	/// </summary>
	private static IntObjectMap<IntObjectMap<SList<GMiniGameShopConfig>>> _packDic=new IntObjectMap<IntObjectMap<SList<GMiniGameShopConfig>>>();

	/// <summary>
	/// 礼包功能id->玩法功能id
	/// </summary>
	private static IntIntMap _opDic=new IntIntMap();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMiniGameShopConfig> _dic=new IntObjectMap<GMiniGameShopConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMiniGameShopConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMiniGameShopConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMiniGameShop");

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
		// Fresh maps are made on each run, so rows removed by addGDic drop out of the indexes
		// instead of lingering.
		_adDic=new IntObjectMap<IntObjectMap<GMiniGameShopConfig>>();
		_packDic=new IntObjectMap<IntObjectMap<SList<GMiniGameShopConfig>>>();
		_opDic=new IntIntMap();

		// Sorted keys give a fixed order: a later id wins a duplicate ad slot, and pack lists hold
		// rows in ascending id order. For example, if ids 5 and 9 are both ad rows for function 2
		// with use type 1, id 9 replaces id 5.
		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GMiniGameShopConfig config=_dic.get(keys.get(i));

			if(config.adPlacement>0)
			{
				_adDic.computeIfAbsent(config.functionId,k=>new IntObjectMap<GMiniGameShopConfig>()).put(config.useType,config);
			}
			else
			{
				// Rows whose adPlacement is zero or negative land here, and several of them may
				// share a use type.
				_packDic.computeIfAbsent(config.functionId,k=>new IntObjectMap<SList<GMiniGameShopConfig>>()).computeIfAbsent(config.useType,k=>new SList<GMiniGameShopConfig>()).add(config);
			}

			// If two rows name the same packFunctionId, the higher id's functionId is kept,
			// because it is put last.
			if(config.packFunctionId>0)
				_opDic.put(config.packFunctionId,config.functionId);
		}
	}

	/// <summary>
	/// 获取玩法的广告道具(使用类型->配置,没有为空)
	/// </summary>
	public static IntObjectMap<GMiniGameShopConfig> GetAdItemDic(int functionId)
	{
		IntObjectMap<GMiniGameShopConfig> re=_adDic.get(functionId);

		// A missing function yields a new empty map rather than null. That map is not stored, so
		// anything added to it is not kept.
		if(re==null)
			return new IntObjectMap<GMiniGameShopConfig>();

		return re;
	}

	/// <summary>
	/// 获取玩法的礼包道具(使用类型->配置组,没有为空)
	/// </summary>
	public static IntObjectMap<SList<GMiniGameShopConfig>> GetPackItemDic(int functionId)
	{
		IntObjectMap<SList<GMiniGameShopConfig>> re=_packDic.get(functionId);

		if(re==null)
			return new IntObjectMap<SList<GMiniGameShopConfig>>();

		return re;
	}

	/// <summary>
	/// 礼包功能id对应的玩法功能id(没有为0)
	/// </summary>
	public static int GetMainFuncIdByOpId(int packFunctionId)
	{
		// Unknown pack function ids give 0.
		return _opDic.getOrDefault(packFunctionId,0);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		adPlacement=stream.readInt();

		id=stream.readInt();

		itemTitle=stream.readUTF();

		packFunctionId=stream.readInt();

		useType=stream.readInt();

		functionId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(adPlacement);

		stream.writeInt(id);

		stream.writeUTF(itemTitle);

		stream.writeInt(packFunctionId);

		stream.writeInt(useType);

		stream.writeInt(functionId);

		stream.endWriteObj(_off);
	}
}
