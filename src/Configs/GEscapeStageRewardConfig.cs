/*
 * Holds one escapeStageReward row, keyed by its int id in a static map, with a final reward pair
 * and a jagged levelReward table. getStageLevelReward looks a group up through getG and passes
 * that group's levelReward rows and the level to LevelSectionUtils.getValue. The byte-stream
 * methods read and write the fields in matching order.
 */
using System;
using ShineEngine;

/// <summary>
/// escapeStageReward表配置
/// </summary>
public class GEscapeStageRewardConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// final reward
	/// </summary>
	public DIntData finalReward;

	/// <summary>
	/// level reward
	/// </summary>
	public int[][] levelReward;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GEscapeStageRewardConfig> _dic=new IntObjectMap<GEscapeStageRewardConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GEscapeStageRewardConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GEscapeStageRewardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GEscapeStageRewardConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gEscapeStageReward");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys here are plain int ids, parsed with Convert.ToInt32.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 按组与等级取阶段奖励配置id(levelReward为[最低等级,配置id];没有为-1)
	/// </summary>
	public static int getStageLevelReward(int groupId,int level)
	{
		GEscapeStageRewardConfig config=getG(groupId);

		// A groupId with no row returns -1 here without calling LevelSectionUtils, so levelReward
		// is never read from a null config.
		if(config==null)
			return -1;

		return LevelSectionUtils.getValue(config.levelReward,level);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		finalReward=new DIntData();
		finalReward.readBytesFull(stream);

		{
			int len1=stream.readLen();
			// Only the outer array is reused on a length match; each inner row is freshly
			// allocated at the length read from the stream, so rows may differ in length.
			if(levelReward==null || levelReward.Length!=len1)
				levelReward=new int[len1][];
			int[][] arr1=levelReward;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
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

		stream.writeInt(id);

		if(finalReward!=null)
		{
			finalReward.writeBytesFull(stream);
		}
		else
		{
			nullObjError("finalReward");
		}

		if(levelReward!=null)
		{
			int[][] arr1=levelReward;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// A null inner row is reported through nullObjError under the outer field's name,
				// with no row index.
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("levelReward");
				}
			}
		}
		else
		{
			nullObjError("levelReward");
		}

		stream.endWriteObj(_off);
	}
}
