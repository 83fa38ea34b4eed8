using System;
using ShineEngine;

/// <summary>
/// cardCollectCard表配置
/// </summary>
public class GCardCollectCardConfig:BaseConfig
{
	/// <summary>
	/// card id
	/// </summary>
	public int cardId;

	/// <summary>
	/// card image
	/// </summary>
	public string cardImage;

	/// <summary>
	/// card name
	/// </summary>
	public string cardName;

	/// <summary>
	/// care level
	/// </summary>
	public int careLevel;

	/// <summary>
	/// repetition reward id
	/// </summary>
	public int repetitionRewardId;

	/// <summary>
	/// topic id
	/// </summary>
	public int topicId;

	/// <summary>
	/// 主题id->按卡片id排的卡片组
	/// </summary>
	private static IntObjectMap<SList<GCardCollectCardConfig>> _topicDic=new IntObjectMap<SList<GCardCollectCardConfig>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GCardCollectCardConfig> _dic=new LongObjectMap<GCardCollectCardConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GCardCollectCardConfig getG(int topicId,int cardId)
	{
		return _dic.get((long)topicId<<32 | (uint)cardId);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GCardCollectCardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GCardCollectCardConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gCardCollectCard");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GCardCollectCardConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		_topicDic=new IntObjectMap<SList<GCardCollectCardConfig>>();

		_dic.forEachValue(v=>
		{
			_topicDic.computeIfAbsent(v.topicId,k=>new SList<GCardCollectCardConfig>()).add(v);
		});

		_topicDic.forEachValue(v=>v.sort((a,b)=>a.cardId.CompareTo(b.cardId)));
	}

	/// <summary>
	/// 获取主题的卡片组(没有为空组)
	/// </summary>
	public static SList<GCardCollectCardConfig> getCardsByTopicId(int topicId)
	{
		SList<GCardCollectCardConfig> re=_topicDic.get(topicId);

		if(re==null)
			return new SList<GCardCollectCardConfig>();

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		cardId=stream.readInt();

		cardImage=stream.readUTF();

		cardName=stream.readUTF();

		careLevel=stream.readInt();

		repetitionRewardId=stream.readInt();

		topicId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(cardId);

		stream.writeUTF(cardImage);

		stream.writeUTF(cardName);

		stream.writeInt(careLevel);

		stream.writeInt(repetitionRewardId);

		stream.writeInt(topicId);

		stream.endWriteObj(_off);
	}
}
