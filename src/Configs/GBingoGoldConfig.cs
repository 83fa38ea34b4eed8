/*
 * Holds one bingoGold row per instance in a static id map that setGDic fills or addGDic merges
 * into. afterReadConfigAll then builds a second index from card type to that type's rows, which
 * getCardConfig serves. Because of this, the index must be rebuilt after any change to the main
 * map.
 */
using System;
using ShineEngine;

/// <summary>
/// bingoGold表配置
/// </summary>
public class GBingoGoldConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// gold num
	/// </summary>
	public int goldNum;

	/// <summary>
	/// layer
	/// </summary>
	public int layer;

	/// <summary>
	/// card type
	/// </summary>
	public int cardType;

	/// <summary>
	/// 卡片类型->配置组
	/// </summary>
	private static IntObjectMap<SList<GBingoGoldConfig>> _cardDic=new IntObjectMap<SList<GBingoGoldConfig>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBingoGoldConfig> _dic=new IntObjectMap<GBingoGoldConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBingoGoldConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBingoGoldConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBingoGold");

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
		// A new map replaces the old one, so rows removed since the last build vanish, and lists
		// handed out earlier are not changed.
		_cardDic=new IntObjectMap<SList<GBingoGoldConfig>>();

		// Walking the sorted keys makes each group ascend by id; rows 3, 1 and 2 of card type 5
		// give the list [1, 2, 3].
		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GBingoGoldConfig config=_dic.get(keys.get(i));
			_cardDic.computeIfAbsent(config.cardType,k=>new SList<GBingoGoldConfig>()).add(config);
		}
	}

	/// <summary>
	/// 获取卡片类型的配置组(没有为空组)
	/// </summary>
	public static SList<GBingoGoldConfig> getCardConfig(int cardType)
	{
		SList<GBingoGoldConfig> re=_cardDic.get(cardType);

		// A miss returns a new empty list that is not stored. A hit returns the indexed list
		// itself, which every caller shares.
		if(re==null)
			return new SList<GBingoGoldConfig>();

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

		goldNum=stream.readInt();

		layer=stream.readInt();

		cardType=stream.readInt();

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

		stream.writeInt(goldNum);

		stream.writeInt(layer);

		stream.writeInt(cardType);

		stream.endWriteObj(_off);
	}
}
