/*
 * Keeps room rows of one config table in a static map keyed by int id. The map is loaded whole
 * through setGDic, or merged through addGDic, which then removes the keys listed as removed for
 * this table. Besides stream reading and writing in a fixed field order, each row answers two
 * reward queries. getBaseRewardNum picks baseReward1 or baseReward2 by reward type and passes it,
 * with a level, to LevelSectionUtils.getValue. getAddReward scans addReward for the entry whose
 * key is the reward type. getGDic hands out the live map for callers that walk every row.
 */
using System;
using ShineEngine;

/// <summary>
/// newTownRoom表配置
/// </summary>
public class GNewTownRoomConfig:BaseConfig
{
	/// <summary>
	/// add reward
	/// </summary>
	public DIntData[] addReward;

	/// <summary>
	/// add reward pool
	/// </summary>
	public int addRewardPool;

	/// <summary>
	/// base reward1
	/// </summary>
	public int[][] baseReward1;

	/// <summary>
	/// base reward2
	/// </summary>
	public int[][] baseReward2;

	/// <summary>
	/// coin tips offset
	/// </summary>
	public float[] coinTipsOffset;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// locked build id
	/// </summary>
	public int lockedBuildId;

	/// <summary>
	/// unlock building task id
	/// </summary>
	public int unlockBuildingTaskId;

	/// <summary>
	/// unlock cost
	/// </summary>
	public DIntData unlockCost;

	/// <summary>
	/// unlock level
	/// </summary>
	public int unlockLevel;

	/// <summary>
	/// unlocked build id
	/// </summary>
	public int unlockedBuildId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GNewTownRoomConfig> _dic=new IntObjectMap<GNewTownRoomConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNewTownRoomConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GNewTownRoomConfig> dic)
	{
		// Stores the caller's map object, not a copy.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GNewTownRoomConfig> dic)
	{
		// Merging before deleting means a key that is in both the batch and the remove list ends
		// up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gNewTownRoom");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Convert.ToInt32 throws on a key string that is not a valid int.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GNewTownRoomConfig> getGDic()
	{
		// Returns the stored map itself, so edits made through it change what getG returns.
		return _dic;
	}

	/// <summary>
	/// 某类奖励(NewTownPart.REWARD_TYPE_1喷泉,REWARD_TYPE_2银行)按主线关卡取的基础数量(baseReward为[最低关卡,数量];没有为-1)
	/// </summary>
	public int getBaseRewardNum(int rewardType,int level)
	{
		// Only types 1 and 2 map to a table. For example, type 2 with level 7 asks
		// LevelSectionUtils about baseReward2 at level 7, while type 3 falls through the switch.
		switch(rewardType)
		{
			case 1:
				return LevelSectionUtils.getValue(baseReward1,level);
			case 2:
				return LevelSectionUtils.getValue(baseReward2,level);
		}

		return -1;
	}

	/// <summary>
	/// 某类奖励的加成数量(addReward为[奖励类型,数量];没有为0)
	/// </summary>
	public int getAddReward(int rewardType)
	{
		// A missing addReward table gives the same 0 as a reward type with no entry.
		if(addReward==null)
			return 0;

		for(int i=0;i<addReward.Length;++i)
		{
			// The first entry with a matching key wins and null entries are skipped. With
			// [(1,10),(2,5),(1,7)], type 1 yields 10 and the later 7 is never reached.
			if(addReward[i]!=null && addReward[i].key==rewardType)
				return addReward[i].value;
		}

		return 0;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		{
			int len1=stream.readLen();
			// The outer array is reused when its length matches, but every element is a new
			// DIntData, so old entry objects are not shared with the new data.
			if(addReward==null || addReward.Length!=len1)
				addReward=new DIntData[len1];
			DIntData[] arr1=addReward;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		addRewardPool=stream.readInt();

		{
			int len1=stream.readLen();
			// Rows are always new arrays; only the outer array is reused when the length is equal.
			if(baseReward1==null || baseReward1.Length!=len1)
				baseReward1=new int[len1][];
			int[][] arr1=baseReward1;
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

		{
			int len1=stream.readLen();
			if(baseReward2==null || baseReward2.Length!=len1)
				baseReward2=new int[len1][];
			int[][] arr1=baseReward2;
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

		{
			int len1=stream.readLen();
			if(coinTipsOffset==null || coinTipsOffset.Length!=len1)
				coinTipsOffset=new float[len1];
			float[] arr1=coinTipsOffset;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		// id comes after the reward fields because reading is positional and must follow
		// toWriteBytesFull exactly.
		id=stream.readInt();

		lockedBuildId=stream.readInt();

		unlockBuildingTaskId=stream.readInt();

		// A new DIntData replaces the previous unlockCost on each read.
		unlockCost=new DIntData();
		unlockCost.readBytesFull(stream);

		unlockLevel=stream.readInt();

		unlockedBuildId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// A null array, or a null entry inside it, goes to nullObjError with the field name
		// instead of being written.
		if(addReward!=null)
		{
			DIntData[] arr1=addReward;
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
					nullObjError("addReward");
				}
			}
		}
		else
		{
			nullObjError("addReward");
		}

		stream.writeInt(addRewardPool);

		if(baseReward1!=null)
		{
			int[][] arr1=baseReward1;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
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
					nullObjError("baseReward1");
				}
			}
		}
		else
		{
			nullObjError("baseReward1");
		}

		if(baseReward2!=null)
		{
			int[][] arr1=baseReward2;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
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
					nullObjError("baseReward2");
				}
			}
		}
		else
		{
			nullObjError("baseReward2");
		}

		if(coinTipsOffset!=null)
		{
			float[] arr1=coinTipsOffset;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("coinTipsOffset");
		}

		stream.writeInt(id);

		stream.writeInt(lockedBuildId);

		stream.writeInt(unlockBuildingTaskId);

		// A null unlockCost is reported through nullObjError rather than written.
		if(unlockCost!=null)
		{
			unlockCost.writeBytesFull(stream);
		}
		else
		{
			nullObjError("unlockCost");
		}

		stream.writeInt(unlockLevel);

		stream.writeInt(unlockedBuildId);

		// Closes the object with the offset from startWriteObj after the last field.
		stream.endWriteObj(_off);
	}
}
