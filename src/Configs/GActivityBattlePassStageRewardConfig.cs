/*
 * Holds rows of the activityBattlePassStageReward table and groups them first by function id and
 * then by stage id. Once rows are in _dic, afterReadConfigAll rebuilds _funcDic, which getFuncDic
 * and getStageReward read; before that, both lookups return null. Each row carries its layer, a
 * needed count, and normal and battle-pass reward ids.
 */
using System;
using ShineEngine;

/// <summary>
/// activityBattlePassStageReward表配置
/// </summary>
public class GActivityBattlePassStageRewardConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// battle pass reward
	/// </summary>
	public int battlePassReward;

	/// <summary>
	/// func id
	/// </summary>
	public int funcId;

	/// <summary>
	/// layer
	/// </summary>
	public int layer;

	/// <summary>
	/// need num
	/// </summary>
	public int needNum;

	/// <summary>
	/// normal reward
	/// </summary>
	public int normalReward;

	/// <summary>
	/// stage id
	/// </summary>
	public int stageId;

	/// <summary>
	/// 功能id->(阶段id->该阶段各层的配置)
	/// </summary>
	private static IntObjectMap<IntObjectMap<SList<GActivityBattlePassStageRewardConfig>>> _funcDic=new IntObjectMap<IntObjectMap<SList<GActivityBattlePassStageRewardConfig>>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityBattlePassStageRewardConfig> _dic=new IntObjectMap<GActivityBattlePassStageRewardConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityBattlePassStageRewardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityBattlePassStageRewardConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityBattlePassStageReward");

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
	public static IntObjectMap<GActivityBattlePassStageRewardConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// The index is rebuilt from scratch, so rows removed by addGDic disappear from it too.
		_funcDic=new IntObjectMap<IntObjectMap<SList<GActivityBattlePassStageRewardConfig>>>();

		// Sorted keys put each stage list in ascending row id order, which is not necessarily
		// layer order; rows 12 and 10 of the same stage end up as [10, 12].
		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GActivityBattlePassStageRewardConfig config=_dic.get(keys.get(i));
			// computeIfAbsent creates the inner map the first time a function id is seen, and the
			// list the first time a stage id is seen.
			IntObjectMap<SList<GActivityBattlePassStageRewardConfig>> stageDic=_funcDic.computeIfAbsent(config.funcId,k=>new IntObjectMap<SList<GActivityBattlePassStageRewardConfig>>());
			stageDic.computeIfAbsent(config.stageId,k=>new SList<GActivityBattlePassStageRewardConfig>()).add(config);
		}
	}

	/// <summary>
	/// 获取功能的阶段字典(阶段id->各层配置,没有为null)
	/// </summary>
	public static IntObjectMap<SList<GActivityBattlePassStageRewardConfig>> getFuncDic(int funcId)
	{
		// This returns the live inner map, so a caller that changes it changes the index.
		return _funcDic.get(funcId);
	}

	/// <summary>
	/// 获取功能某阶段的各层配置(没有为null)
	/// </summary>
	public static SList<GActivityBattlePassStageRewardConfig> getStageReward(int funcId,int stageId)
	{
		IntObjectMap<SList<GActivityBattlePassStageRewardConfig>> stageDic=_funcDic.get(funcId);

		// A missing function gives null here, and a missing stage under a known function gives
		// null from the inner get.
		if(stageDic==null)
			return null;

		return stageDic.get(stageId);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// Fields are read in the same order toWriteBytesFull writes them; changing the order in
		// only one place misreads every field after it.
		id=stream.readInt();

		battlePassReward=stream.readInt();

		funcId=stream.readInt();

		layer=stream.readInt();

		needNum=stream.readInt();

		normalReward=stream.readInt();

		stageId=stream.readInt();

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

		stream.writeInt(battlePassReward);

		stream.writeInt(funcId);

		stream.writeInt(layer);

		stream.writeInt(needNum);

		stream.writeInt(normalReward);

		stream.writeInt(stageId);

		stream.endWriteObj(_off);
	}
}
