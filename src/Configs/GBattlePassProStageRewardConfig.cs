using System;
using ShineEngine;

/// <summary>
/// battlePassProStageReward表配置
/// </summary>
public class GBattlePassProStageRewardConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// normal open pack icon
	/// </summary>
	public string normalOpenPackIcon;

	/// <summary>
	/// normal pack icon
	/// </summary>
	public string normalPackIcon;

	/// <summary>
	/// normal reward
	/// </summary>
	public int normalReward;

	/// <summary>
	/// stage id
	/// </summary>
	public int stageId;

	/// <summary>
	/// star max num
	/// </summary>
	public int starMaxNum;

	/// <summary>
	/// vip1 open pack icon
	/// </summary>
	public string vip1OpenPackIcon;

	/// <summary>
	/// vip1 pack icon
	/// </summary>
	public string vip1PackIcon;

	/// <summary>
	/// vip1 reward
	/// </summary>
	public int vip1Reward;

	/// <summary>
	/// vip2 open pack icon
	/// </summary>
	public string vip2OpenPackIcon;

	/// <summary>
	/// vip2 pack icon
	/// </summary>
	public string vip2PackIcon;

	/// <summary>
	/// vip2 reward
	/// </summary>
	public int vip2Reward;

	/// <summary>
	/// abn type
	/// </summary>
	public int abnType;

	/// <summary>
	/// func id
	/// </summary>
	public int funcId;

	/// <summary>
	/// layer
	/// </summary>
	public int layer;

	/// <summary>
	/// (ab测试类型,id)->配置
	/// </summary>
	private static LongObjectMap<GBattlePassProStageRewardConfig> _abnDic=new LongObjectMap<GBattlePassProStageRewardConfig>();

	/// <summary>
	/// (ab测试类型,功能id)->(层->按阶段排的配置组)
	/// </summary>
	private static LongObjectMap<IntObjectMap<SList<GBattlePassProStageRewardConfig>>> _layerDic=new LongObjectMap<IntObjectMap<SList<GBattlePassProStageRewardConfig>>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBattlePassProStageRewardConfig> _dic=new IntObjectMap<GBattlePassProStageRewardConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBattlePassProStageRewardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBattlePassProStageRewardConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBattlePassProStageReward");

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
		_abnDic=new LongObjectMap<GBattlePassProStageRewardConfig>();
		_layerDic=new LongObjectMap<IntObjectMap<SList<GBattlePassProStageRewardConfig>>>();

		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GBattlePassProStageRewardConfig config=_dic.get(keys.get(i));
			_abnDic.put((long)config.abnType<<32 | (uint)config.id,config);
			IntObjectMap<SList<GBattlePassProStageRewardConfig>> layerDic=_layerDic.computeIfAbsent((long)config.abnType<<32 | (uint)config.funcId,k=>new IntObjectMap<SList<GBattlePassProStageRewardConfig>>());
			layerDic.computeIfAbsent(config.layer,k=>new SList<GBattlePassProStageRewardConfig>()).add(config);
		}

		_layerDic.forEachValue(v=>
		{
			v.forEachValue(list=>list.sort((a,b)=>a.stageId.CompareTo(b.stageId)));
		});
	}

	/// <summary>
	/// 按ab测试类型与id获取
	/// </summary>
	public static GBattlePassProStageRewardConfig getGByLayer(int abnType,int id)
	{
		return _abnDic.get((long)abnType<<32 | (uint)id);
	}

	/// <summary>
	/// 按ab测试类型、功能与层获取按阶段排的配置组(没有为null)
	/// </summary>
	public static SList<GBattlePassProStageRewardConfig> getListByLayer(int abnType,int funcId,int layer)
	{
		IntObjectMap<SList<GBattlePassProStageRewardConfig>> layerDic=_layerDic.get((long)abnType<<32 | (uint)funcId);

		if(layerDic==null)
			return null;

		return layerDic.get(layer);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		normalOpenPackIcon=stream.readUTF();

		normalPackIcon=stream.readUTF();

		normalReward=stream.readInt();

		stageId=stream.readInt();

		starMaxNum=stream.readInt();

		vip1OpenPackIcon=stream.readUTF();

		vip1PackIcon=stream.readUTF();

		vip1Reward=stream.readInt();

		vip2OpenPackIcon=stream.readUTF();

		vip2PackIcon=stream.readUTF();

		vip2Reward=stream.readInt();

		abnType=stream.readInt();

		funcId=stream.readInt();

		layer=stream.readInt();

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

		stream.writeUTF(normalOpenPackIcon);

		stream.writeUTF(normalPackIcon);

		stream.writeInt(normalReward);

		stream.writeInt(stageId);

		stream.writeInt(starMaxNum);

		stream.writeUTF(vip1OpenPackIcon);

		stream.writeUTF(vip1PackIcon);

		stream.writeInt(vip1Reward);

		stream.writeUTF(vip2OpenPackIcon);

		stream.writeUTF(vip2PackIcon);

		stream.writeInt(vip2Reward);

		stream.writeInt(abnType);

		stream.writeInt(funcId);

		stream.writeInt(layer);

		stream.endWriteObj(_off);
	}
}
