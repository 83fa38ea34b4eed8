using System;
using ShineEngine;

/// <summary>
/// beatBoss表配置
/// </summary>
public class GBeatBossConfig:BaseConfig
{
	/// <summary>
	/// blood cost
	/// </summary>
	public float bloodCost;

	/// <summary>
	/// blood lv
	/// </summary>
	public int bloodLv;

	/// <summary>
	/// blood volume
	/// </summary>
	public int bloodVolume;

	/// <summary>
	/// energy cost
	/// </summary>
	public long energyCost;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardId;

	/// <summary>
	/// boss id->按血量等级排的配置组
	/// </summary>
	private static IntObjectMap<SList<GBeatBossConfig>> _bossDic=new IntObjectMap<SList<GBeatBossConfig>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GBeatBossConfig> _dic=new LongObjectMap<GBeatBossConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBeatBossConfig getG(int id,int bloodLv)
	{
		return _dic.get((long)id<<32 | (uint)bloodLv);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GBeatBossConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GBeatBossConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBeatBoss");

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
	public static LongObjectMap<GBeatBossConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		_bossDic=new IntObjectMap<SList<GBeatBossConfig>>();

		_dic.forEachValue(v=>
		{
			_bossDic.computeIfAbsent(v.id,k=>new SList<GBeatBossConfig>()).add(v);
		});

		_bossDic.forEachValue(v=>v.sort((a,b)=>a.bloodLv.CompareTo(b.bloodLv)));
	}

	/// <summary>
	/// 获取boss按血量等级排的配置组(没有为空组)
	/// </summary>
	public static SList<GBeatBossConfig> GetConfigsById(int bossId)
	{
		SList<GBeatBossConfig> re=_bossDic.get(bossId);

		if(re==null)
			return new SList<GBeatBossConfig>();

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		bloodCost=stream.readFloat();

		bloodLv=stream.readInt();

		bloodVolume=stream.readInt();

		energyCost=stream.readLong();

		id=stream.readInt();

		rewardId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeFloat(bloodCost);

		stream.writeInt(bloodLv);

		stream.writeInt(bloodVolume);

		stream.writeLong(energyCost);

		stream.writeInt(id);

		stream.writeInt(rewardId);

		stream.endWriteObj(_off);
	}
}
