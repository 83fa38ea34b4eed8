/*
 * Holds one row of the boxCollectMain table: a DIntData array of global rewards, a single DIntData
 * cost, a count, and a jagged collectRewards table. Rows are stored in a static IntObjectMap keyed
 * by id. setGDic replaces the map, addGDic merges a delta and then removes ids listed under
 * "gBoxCollectMain", and getG or getGDic read from it. GetCollectReward answers a level lookup
 * from this row's collectRewards, so it only has data after the row has been read from the stream.
 */
using System;
using ShineEngine;

/// <summary>
/// boxCollectMain表配置
/// </summary>
public class GBoxCollectMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// global reward
	/// </summary>
	public DIntData[] globalReward;

	/// <summary>
	/// incentive cost
	/// </summary>
	public DIntData incentiveCost;

	/// <summary>
	/// winst num
	/// </summary>
	public int winstNum;

	/// <summary>
	/// collect rewards
	/// </summary>
	public int[][] collectRewards;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBoxCollectMainConfig> _dic=new IntObjectMap<GBoxCollectMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBoxCollectMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBoxCollectMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBoxCollectMainConfig> dic)
	{
		// The delta is merged first, so an id that also appears in the removal list does not
		// survive.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBoxCollectMain");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal strings are parsed as int ids, for example "3" removes id 3, and non-numeric
			// text throws.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GBoxCollectMainConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// The outer globalReward array is kept when its length matches the count, but each
			// element is a freshly read DIntData.
			if(globalReward==null || globalReward.Length!=len1)
				globalReward=new DIntData[len1];
			DIntData[] arr1=globalReward;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		// incentiveCost is always replaced by a new object, never refilled.
		incentiveCost=new DIntData();
		incentiveCost.readBytesFull(stream);

		winstNum=stream.readInt();

		{
			int len1=stream.readLen();
			// The outer collectRewards array may be reused, while each inner row is newly
			// allocated with its own length read from the stream.
			if(collectRewards==null || collectRewards.Length!=len1)
				collectRewards=new int[len1][];
			int[][] arr1=collectRewards;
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

		if(globalReward!=null)
		{
			DIntData[] arr1=globalReward;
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
					nullObjError("globalReward");
				}
			}
		}
		else
		{
			nullObjError("globalReward");
		}

		if(incentiveCost!=null)
		{
			incentiveCost.writeBytesFull(stream);
		}
		else
		{
			nullObjError("incentiveCost");
		}

		stream.writeInt(winstNum);

		if(collectRewards!=null)
		{
			int[][] arr1=collectRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// A null inner row writes nothing for that slot and is reported as
				// "collectRewards", the same name used when the whole array is null.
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
					nullObjError("collectRewards");
				}
			}
		}
		else
		{
			nullObjError("collectRewards");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 按玩家等级取收集满奖励id(collectRewards为[最低等级,奖励id];没有为-1)
	/// </summary>
	public int GetCollectReward(int level)
	{
		// Passes this row's own collectRewards, so two rows can give different ids for the same
		// level.
		return LevelSectionUtils.getValue(collectRewards,level);
	}
}
