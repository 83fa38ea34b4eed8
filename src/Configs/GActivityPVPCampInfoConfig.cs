/*
 * Holds one activityPVPCampInfo row, which includes a two-level reward item array, and a static
 * map keyed by id. Alongside setGDic, addGDic and getGDic, getConfig picks a single row without
 * being given an id: it takes the first key of the sorted key list. Read and write handle
 * commitItemID, id, joinCostCoin, rewardItems in the same order.
 */
using System;
using ShineEngine;

/// <summary>
/// activityPVPCampInfo表配置
/// </summary>
public class GActivityPVPCampInfoConfig:BaseConfig
{
	/// <summary>
	/// commit item id
	/// </summary>
	public int commitItemID;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// join cost coin
	/// </summary>
	public long joinCostCoin;

	/// <summary>
	/// reward items
	/// </summary>
	public int[][] rewardItems;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityPVPCampInfoConfig> _dic=new IntObjectMap<GActivityPVPCampInfoConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityPVPCampInfoConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityPVPCampInfoConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityPVPCampInfo");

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
	public static IntObjectMap<GActivityPVPCampInfoConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 获取阵营对抗配置(表中id最小的一条)
	/// </summary>
	public static GActivityPVPCampInfoConfig getConfig()
	{
		IntList keys=_dic.getSortedKeyList();

		// An empty map returns null here, so the code never indexes position 0 of an empty list.
		if(keys.isEmpty())
			return null;

		return _dic.get(keys.get(0));
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		commitItemID=stream.readInt();

		id=stream.readInt();

		joinCostCoin=stream.readLong();

		{
			int len1=stream.readLen();
			// Only the outer array is reused when its length matches. Each inner array is newly
			// allocated from its own count, so inner rows of different sizes, such as lengths 2
			// and 3, read back correctly.
			if(rewardItems==null || rewardItems.Length!=len1)
				rewardItems=new int[len1][];
			int[][] arr1=rewardItems;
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

		stream.writeInt(commitItemID);

		stream.writeInt(id);

		stream.writeLong(joinCostCoin);

		if(rewardItems!=null)
		{
			int[][] arr1=rewardItems;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// A null inner row and a null outer array both report through nullObjError under
				// the same name, "rewardItems", so the message does not show which level was null.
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
					nullObjError("rewardItems");
				}
			}
		}
		else
		{
			nullObjError("rewardItems");
		}

		stream.endWriteObj(_off);
	}
}
