/*
 * Holds one row of the mainLevelCollectReward table and a static int-keyed map of all rows. A row
 * has an id, four resource strings for animations, image and spine, and a jagged int array of
 * level rewards. The static methods replace or incrementally update that map. getRewardId chains
 * getG with LevelSectionUtils to turn a row id and a player level into a reward id. The
 * byte-stream read and write handle the six fields in one fixed order that both sides must keep.
 */
using System;
using ShineEngine;

/// <summary>
/// mainLevelCollectReward表配置
/// </summary>
public class GMainLevelCollectRewardConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// idle animation
	/// </summary>
	public string idleAnimation;

	/// <summary>
	/// image path
	/// </summary>
	public string imagePath;

	/// <summary>
	/// open animation
	/// </summary>
	public string openAnimation;

	/// <summary>
	/// spine path
	/// </summary>
	public string spinePath;

	/// <summary>
	/// level rewards
	/// </summary>
	public int[][] levelRewards;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMainLevelCollectRewardConfig> _dic=new IntObjectMap<GMainLevelCollectRewardConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMainLevelCollectRewardConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMainLevelCollectRewardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMainLevelCollectRewardConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMainLevelCollectReward");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each string key is parsed as Int32 before removal; a key that does not parse makes
			// Convert.ToInt32 throw partway through the loop.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 按玩家等级取奖励id(levelRewards为[最低等级,奖励id];没有为-1)
	/// </summary>
	public static int getRewardId(int id,int level)
	{
		GMainLevelCollectRewardConfig config=getG(id);

		// An unknown row id returns -1 directly without touching levelRewards, the same value the
		// summary gives for "no reward".
		if(config==null)
			return -1;

		// The raw jagged array is handed over as stored. Per the summary each inner array is
		// [lowest level, reward id], and picking the section for this level happens inside
		// LevelSectionUtils.getValue.
		return LevelSectionUtils.getValue(config.levelRewards,level);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		idleAnimation=stream.readUTF();

		imagePath=stream.readUTF();

		openAnimation=stream.readUTF();

		spinePath=stream.readUTF();

		{
			int len1=stream.readLen();
			// Only the outer array is reused on a length match. Every inner array is allocated
			// fresh from its own length prefix, so no inner row survives a reread.
			if(levelRewards==null || levelRewards.Length!=len1)
				levelRewards=new int[len1][];
			int[][] arr1=levelRewards;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				// Each inner row carries its own length prefix, so rows of different sizes
				// round-trip intact.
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

		stream.writeUTF(idleAnimation);

		stream.writeUTF(imagePath);

		stream.writeUTF(openAnimation);

		stream.writeUTF(spinePath);

		if(levelRewards!=null)
		{
			int[][] arr1=levelRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// A null inner row writes no length prefix for its slot and is reported through
				// nullObjError, as a null outer array is.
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
					nullObjError("levelRewards");
				}
			}
		}
		else
		{
			nullObjError("levelRewards");
		}

		stream.endWriteObj(_off);
	}
}
