/*
 * Holds one activityTreasureHunt row with ints, strings and one-, two- and three-level int arrays,
 * kept in a static id-keyed map that setGDic replaces, addGDic merges into, getG reads and getGDic
 * returns. toReadBytesFull and toWriteBytesFull cover the fields in one shared order, so changing
 * either side means changing both. GetProgressPoints and GetRewardItems then pick one group out of
 * the three-level arrays by ab test type. They fall back to group 0 when the type is out of range.
 */
using System;
using ShineEngine;

/// <summary>
/// activityTreasureHunt表配置
/// </summary>
public class GActivityTreasureHuntConfig:BaseConfig
{
	/// <summary>
	/// ad points
	/// </summary>
	public int adPoints;

	/// <summary>
	/// discount
	/// </summary>
	public int[] discount;

	/// <summary>
	/// double buff pack func id
	/// </summary>
	public int doubleBuffPackFuncId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// info text
	/// </summary>
	public string infoText;

	/// <summary>
	/// item cost
	/// </summary>
	public int[][] itemCost;

	/// <summary>
	/// jump uiargs
	/// </summary>
	public int[] jumpUIArgs;

	/// <summary>
	/// points bet
	/// </summary>
	public int[] pointsBet;

	/// <summary>
	/// progress points
	/// </summary>
	public int[][][] progressPoints;

	/// <summary>
	/// reward items
	/// </summary>
	public int[][][] rewardItems;

	/// <summary>
	/// task id
	/// </summary>
	public int taskId;

	/// <summary>
	/// view show icon
	/// </summary>
	public string viewShowIcon;

	/// <summary>
	/// vip good id
	/// </summary>
	public int vipGoodId;

	/// <summary>
	/// vip item cost
	/// </summary>
	public int[][] vipItemCost;

	/// <summary>
	/// vip reward items
	/// </summary>
	public int[][][] vipRewardItems;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityTreasureHuntConfig> _dic=new IntObjectMap<GActivityTreasureHuntConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityTreasureHuntConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityTreasureHuntConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityTreasureHuntConfig> dic)
	{
		// The delta is merged first and the remove list applied second. Removal keys are parsed as
		// 32-bit ints, so a key that is not numeric or is out of that range throws after the merge
		// has already happened.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityTreasureHunt");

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
	public static IntObjectMap<GActivityTreasureHuntConfig> getGDic()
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

		adPoints=stream.readInt();

		{
			int len1=stream.readLen();
			// The discount array is reused when the incoming length matches and replaced
			// otherwise, and its values are plain ints read one per slot.
			if(discount==null || discount.Length!=len1)
				discount=new int[len1];
			int[] arr1=discount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		doubleBuffPackFuncId=stream.readInt();

		id=stream.readInt();

		// Strings are read with readUTF at the same position where writeUTF puts them, between id
		// and itemCost.
		infoText=stream.readUTF();

		{
			int len1=stream.readLen();
			// The outer itemCost array may be reused, but each inner row is built fresh with its
			// own length, so a row of 2 ints and a row of 3 can sit side by side.
			if(itemCost==null || itemCost.Length!=len1)
				itemCost=new int[len1][];
			int[][] arr1=itemCost;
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
			// jumpUIArgs and pointsBet follow the same reuse-on-matching-length rule as discount.
			int len1=stream.readLen();
			if(jumpUIArgs==null || jumpUIArgs.Length!=len1)
				jumpUIArgs=new int[len1];
			int[] arr1=jumpUIArgs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(pointsBet==null || pointsBet.Length!=len1)
				pointsBet=new int[len1];
			int[] arr1=pointsBet;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// Three nested length prefixes are read here: group count, then rows in each group,
			// then ints in each row. Only the outermost array can be reused. For example, 2 groups
			// holding 3 and 4 rows produce two newly allocated inner arrays.
			if(progressPoints==null || progressPoints.Length!=len1)
				progressPoints=new int[len1][][];
			int[][][] arr1=progressPoints;
			for(int i1=0;i1<len1;++i1)
			{
				int[][] val1;
				int len2=stream.readLen();
				int[][] arr2=new int[len2][];
				for(int i2=0;i2<len2;++i2)
				{
					int[] val2;
					int len3=stream.readLen();
					int[] arr3=new int[len3];
					for(int i3=0;i3<len3;++i3)
					{
						int val3;
						val3=stream.readInt();
						arr3[i3]=val3;
					}
					val2=arr3;
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(rewardItems==null || rewardItems.Length!=len1)
				rewardItems=new int[len1][][];
			int[][][] arr1=rewardItems;
			for(int i1=0;i1<len1;++i1)
			{
				int[][] val1;
				int len2=stream.readLen();
				int[][] arr2=new int[len2][];
				for(int i2=0;i2<len2;++i2)
				{
					int[] val2;
					int len3=stream.readLen();
					int[] arr3=new int[len3];
					for(int i3=0;i3<len3;++i3)
					{
						int val3;
						val3=stream.readInt();
						arr3[i3]=val3;
					}
					val2=arr3;
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		// These three scalar fields sit between rewardItems and the vip arrays in the stream,
		// matching their position in toWriteBytesFull.
		taskId=stream.readInt();

		viewShowIcon=stream.readUTF();

		vipGoodId=stream.readInt();

		{
			int len1=stream.readLen();
			if(vipItemCost==null || vipItemCost.Length!=len1)
				vipItemCost=new int[len1][];
			int[][] arr1=vipItemCost;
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
			// vipRewardItems uses the same three-level layout as rewardItems, which lets
			// GetRewardItems swap one for the other.
			if(vipRewardItems==null || vipRewardItems.Length!=len1)
				vipRewardItems=new int[len1][][];
			int[][][] arr1=vipRewardItems;
			for(int i1=0;i1<len1;++i1)
			{
				int[][] val1;
				int len2=stream.readLen();
				int[][] arr2=new int[len2][];
				for(int i2=0;i2<len2;++i2)
				{
					int[] val2;
					int len3=stream.readLen();
					int[] arr3=new int[len3];
					for(int i3=0;i3<len3;++i3)
					{
						int val3;
						val3=stream.readInt();
						arr3[i3]=val3;
					}
					val2=arr3;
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

		stream.writeInt(adPoints);

		// For a null one-level int array nothing is written and only nullObjError is called. Int
		// elements cannot be null, so there is no per-element check.
		if(discount!=null)
		{
			int[] arr1=discount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("discount");
		}

		stream.writeInt(doubleBuffPackFuncId);

		stream.writeInt(id);

		stream.writeUTF(infoText);

		// Two-level arrays check the outer array and each row. A null row is reported under the
		// field name and contributes no bytes.
		if(itemCost!=null)
		{
			int[][] arr1=itemCost;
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
					nullObjError("itemCost");
				}
			}
		}
		else
		{
			nullObjError("itemCost");
		}

		if(jumpUIArgs!=null)
		{
			int[] arr1=jumpUIArgs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("jumpUIArgs");
		}

		if(pointsBet!=null)
		{
			int[] arr1=pointsBet;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("pointsBet");
		}

		// Each level gets its own length prefix before its contents, the inverse of the three
		// nested reads in toReadBytesFull.
		if(progressPoints!=null)
		{
			int[][][] arr1=progressPoints;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[][] val1=arr1[i1];
				if(val1!=null)
				{
					int[][] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int[] val2=arr2[i2];
						if(val2!=null)
						{
							int[] arr3=val2;
							stream.writeLen(arr3.Length);
							for(int i3=0,len3=arr3.Length;i3<len3;++i3)
							{
								int val3=arr3[i3];
								stream.writeInt(val3);
							}
						}
						else
						{
							nullObjError("progressPoints");
						}
					}
				}
				else
				{
					nullObjError("progressPoints");
				}
			}
		}
		else
		{
			nullObjError("progressPoints");
		}

		if(rewardItems!=null)
		{
			int[][][] arr1=rewardItems;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[][] val1=arr1[i1];
				if(val1!=null)
				{
					int[][] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int[] val2=arr2[i2];
						if(val2!=null)
						{
							int[] arr3=val2;
							stream.writeLen(arr3.Length);
							for(int i3=0,len3=arr3.Length;i3<len3;++i3)
							{
								int val3=arr3[i3];
								stream.writeInt(val3);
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
			}
		}
		else
		{
			nullObjError("rewardItems");
		}

		stream.writeInt(taskId);

		stream.writeUTF(viewShowIcon);

		stream.writeInt(vipGoodId);

		if(vipItemCost!=null)
		{
			int[][] arr1=vipItemCost;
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
					nullObjError("vipItemCost");
				}
			}
		}
		else
		{
			nullObjError("vipItemCost");
		}

		if(vipRewardItems!=null)
		{
			int[][][] arr1=vipRewardItems;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[][] val1=arr1[i1];
				if(val1!=null)
				{
					int[][] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int[] val2=arr2[i2];
						if(val2!=null)
						{
							int[] arr3=val2;
							stream.writeLen(arr3.Length);
							for(int i3=0,len3=arr3.Length;i3<len3;++i3)
							{
								int val3=arr3[i3];
								stream.writeInt(val3);
							}
						}
						else
						{
							nullObjError("vipRewardItems");
						}
					}
				}
				else
				{
					nullObjError("vipRewardItems");
				}
			}
		}
		else
		{
			nullObjError("vipRewardItems");
		}

		// The offset from startWriteObj is handed back here after the last field, so every field
		// has to be written before this call.
		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 按ab测试类型取进度点(超出取第一组)
	/// </summary>
	public int[][] GetProgressPoints(int abnTestType)
	{
		// An empty progressPoints returns a new empty array, because indexing position 0 of it
		// would throw IndexOutOfRangeException.
		if(progressPoints.Length==0)
			return new int[0][];

		// With 3 groups, abnTestType 2 returns group 2, while 3 or -1 return group 0.
		return progressPoints[abnTestType>=0 && abnTestType<progressPoints.Length ? abnTestType : 0];
	}

	/// <summary>
	/// 按是否vip与ab测试类型取奖励(超出取第一组)
	/// </summary>
	public int[][] GetRewardItems(bool isVip,int abnTestType)
	{
		// isVip only chooses which three-level array is used. The group choice afterwards works
		// the same way as in GetProgressPoints.
		int[][][] arr=isVip ? vipRewardItems : rewardItems;

		// An empty chosen array yields a new empty result, so a vip table with no groups gives
		// nothing rather than falling back to the non-vip one.
		if(arr.Length==0)
			return new int[0][];

		// For example, isVip false with rewardItems holding 2 groups and abnTestType 5 returns
		// rewardItems[0].
		return arr[abnTestType>=0 && abnTestType<arr.Length ? abnTestType : 0];
	}
}
