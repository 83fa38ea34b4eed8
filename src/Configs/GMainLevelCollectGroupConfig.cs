/*
 * Holds rows of the mainLevelCollectGroup table, each identified by a funcId and groupId pair
 * packed into one long key. Rows come in through setGDic or addGDic, and getG looks them up with
 * the same packing. getMaxScore and openLoopReward read a row's score rewards to answer scoring
 * questions.
 */
using System;
using ShineEngine;

/// <summary>
/// mainLevelCollectGroup表配置
/// </summary>
public class GMainLevelCollectGroupConfig:BaseConfig
{
	/// <summary>
	/// func id
	/// </summary>
	public int funcId;

	/// <summary>
	/// group id
	/// </summary>
	public int groupId;

	/// <summary>
	/// loop score reward
	/// </summary>
	public DIntData loopScoreReward;

	/// <summary>
	/// score reward
	/// </summary>
	public DIntData[] scoreReward;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GMainLevelCollectGroupConfig> _dic=new LongObjectMap<GMainLevelCollectGroupConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMainLevelCollectGroupConfig getG(int funcId,int groupId)
	{
		// funcId fills the high 32 bits and groupId the low 32. The uint cast keeps a negative
		// groupId from sign-extending over funcId. Example: funcId 2 and groupId 5 give 2<<32 | 5
		// = 8589934597.
		return _dic.get((long)funcId<<32 | (uint)groupId);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GMainLevelCollectGroupConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GMainLevelCollectGroupConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMainLevelCollectGroup");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are parsed as the packed long, so each entry must already be the
			// combined value, not a separate funcId or groupId.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GMainLevelCollectGroupConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 组的满分(scoreReward的最大key;没有配置为-1)
	/// </summary>
	public static int getMaxScore(int funcId,int groupId)
	{
		GMainLevelCollectGroupConfig config=getG(funcId,groupId);

		if(config==null)
			return -1;

		// Starting at -1 means an empty scoreReward array also yields -1. Example: keys 10, 30 and
		// 20 return 30.
		int re=-1;

		for(int i=0;i<config.scoreReward.Length;++i)
		{
			if(config.scoreReward[i].key>re)
				re=config.scoreReward[i].key;
		}

		return re;
	}

	/// <summary>
	/// 组是否有循环奖励
	/// </summary>
	public static bool openLoopReward(int funcId,int groupId)
	{
		GMainLevelCollectGroupConfig config=getG(funcId,groupId);

		// True only when the row exists, has a loop reward, and that reward's value is above zero;
		// a value of zero counts as no loop reward.
		return config!=null && config.loopScoreReward!=null && config.loopScoreReward.value>0;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		funcId=stream.readInt();

		groupId=stream.readInt();

		// loopScoreReward always gets a fresh object. scoreReward's array is reused when its
		// length matches, but each of its elements is newly created.
		loopScoreReward=new DIntData();
		loopScoreReward.readBytesFull(stream);

		{
			int len1=stream.readLen();
			if(scoreReward==null || scoreReward.Length!=len1)
				scoreReward=new DIntData[len1];
			DIntData[] arr1=scoreReward;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(funcId);

		stream.writeInt(groupId);

		if(loopScoreReward!=null)
		{
			loopScoreReward.writeBytesFull(stream);
		}
		else
		{
			nullObjError("loopScoreReward");
		}

		if(scoreReward!=null)
		{
			DIntData[] arr1=scoreReward;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("scoreReward");
				}
			}
		}
		else
		{
			nullObjError("scoreReward");
		}

		stream.endWriteObj(_off);
	}
}
