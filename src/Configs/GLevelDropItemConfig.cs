/*
 * Holds levelDropItem rows in a static id-keyed map. A row has balloon settings and DIntData
 * rewards, two jagged probability tables, item limit and random range arrays, card bonus arrays, a
 * priority and a float first-win points rate. setGDic replaces the map, addGDic merges rows and
 * removes listed ids, and getGDic hands out the map. GetFirstWinPointsRate reads the rate through
 * getG, with a fallback. Each row is read and written after the base fields in one fixed name
 * order, which both methods must keep.
 */
using System;
using ShineEngine;

/// <summary>
/// levelDropItem表配置
/// </summary>
public class GLevelDropItemConfig:BaseConfig
{
	/// <summary>
	/// balloon condition
	/// </summary>
	public int balloonCondition;

	/// <summary>
	/// balloon max
	/// </summary>
	public int balloonMax;

	/// <summary>
	/// balloon rate
	/// </summary>
	public int balloonRate;

	/// <summary>
	/// balloon reward
	/// </summary>
	public DIntData[] balloonReward;

	/// <summary>
	/// bet item prob
	/// </summary>
	public int[][] betItemProb;

	/// <summary>
	/// bet item prob2
	/// </summary>
	public int[][] betItemProb2;

	/// <summary>
	/// first win points rate
	/// </summary>
	public float firstWinPointsRate;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item limit
	/// </summary>
	public int[] itemLimit;

	/// <summary>
	/// item limit2
	/// </summary>
	public int[] itemLimit2;

	/// <summary>
	/// item random range
	/// </summary>
	public int[] itemRandomRange;

	/// <summary>
	/// item random range2
	/// </summary>
	public int[] itemRandomRange2;

	/// <summary>
	/// priority
	/// </summary>
	public int priority;

	/// <summary>
	/// show balloon
	/// </summary>
	public bool showBalloon;

	/// <summary>
	/// use more card five add num
	/// </summary>
	public int[] useMoreCardFiveAddNum;

	/// <summary>
	/// use wild card add num
	/// </summary>
	public int[] useWildCardAddNum;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GLevelDropItemConfig> _dic=new IntObjectMap<GLevelDropItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GLevelDropItemConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GLevelDropItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GLevelDropItemConfig> dic)
	{
		_dic.putAll(dic);

		// This runs after putAll, so a listed id is removed even if the incoming map has just
		// added it. Each key goes through Convert.ToInt32.
		string[] keys=BaseC.config.getRemoveKeyArr("gLevelDropItem");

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
	public static IntObjectMap<GLevelDropItemConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 功能首胜积分倍率(没有配置为1)
	/// </summary>
	public static float GetFirstWinPointsRate(int functionID)
	{
		// The function id is used directly as the table id.
		GLevelDropItemConfig config=getG(functionID);

		// A missing row gives 1. A configured rate is returned as stored, so a row holding 0
		// yields 0, not the fallback.
		if(config==null)
			return 1;

		return config.firstWinPointsRate;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		balloonCondition=stream.readInt();

		balloonMax=stream.readInt();

		balloonRate=stream.readInt();

		{
			int len1=stream.readLen();
			// The array is kept when its length matches, but every element still becomes a new
			// DIntData read from the stream.
			if(balloonReward==null || balloonReward.Length!=len1)
				balloonReward=new DIntData[len1];
			DIntData[] arr1=balloonReward;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// The outer array is reused on a length match. Each inner array is rebuilt from its
			// own length prefix, so inner rows can have different lengths.
			if(betItemProb==null || betItemProb.Length!=len1)
				betItemProb=new int[len1][];
			int[][] arr1=betItemProb;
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
			// Same nested layout as betItemProb, and read right after it.
			if(betItemProb2==null || betItemProb2.Length!=len1)
				betItemProb2=new int[len1][];
			int[][] arr1=betItemProb2;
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

		// The type of each read must match its write, or every later field is read from the wrong
		// place.
		firstWinPointsRate=stream.readFloat();

		// id comes after firstWinPointsRate here, the same position writeInt(id) has in
		// toWriteBytesFull.
		id=stream.readInt();

		{
			int len1=stream.readLen();
			// Flat int arrays follow the same rule: reuse the array on a matching length,
			// otherwise reallocate, then overwrite every slot.
			if(itemLimit==null || itemLimit.Length!=len1)
				itemLimit=new int[len1];
			int[] arr1=itemLimit;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(itemLimit2==null || itemLimit2.Length!=len1)
				itemLimit2=new int[len1];
			int[] arr1=itemLimit2;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(itemRandomRange==null || itemRandomRange.Length!=len1)
				itemRandomRange=new int[len1];
			int[] arr1=itemRandomRange;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(itemRandomRange2==null || itemRandomRange2.Length!=len1)
				itemRandomRange2=new int[len1];
			int[] arr1=itemRandomRange2;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		priority=stream.readInt();

		// showBalloon sits between priority and the card arrays, so moving a field here means
		// moving it in toWriteBytesFull too.
		showBalloon=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(useMoreCardFiveAddNum==null || useMoreCardFiveAddNum.Length!=len1)
				useMoreCardFiveAddNum=new int[len1];
			int[] arr1=useMoreCardFiveAddNum;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(useWildCardAddNum==null || useWildCardAddNum.Length!=len1)
				useWildCardAddNum=new int[len1];
			int[] arr1=useWildCardAddNum;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// Closes the object opened at startReadObj, using the offset it returned.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(balloonCondition);

		stream.writeInt(balloonMax);

		stream.writeInt(balloonRate);

		// A null reward array writes no length and only calls nullObjError with the field name.
		if(balloonReward!=null)
		{
			DIntData[] arr1=balloonReward;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				// A null element is reported by name and skipped, though the length already
				// written still counts it.
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("balloonReward");
				}
			}
		}
		else
		{
			nullObjError("balloonReward");
		}

		if(betItemProb!=null)
		{
			int[][] arr1=betItemProb;
			// The outer length comes first, then each inner array as its own length and values,
			// mirroring the nested read.
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// A null inner row writes nothing for that row and reports the field name, and the
				// loop goes on.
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
					nullObjError("betItemProb");
				}
			}
		}
		else
		{
			nullObjError("betItemProb");
		}

		if(betItemProb2!=null)
		{
			int[][] arr1=betItemProb2;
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
					nullObjError("betItemProb2");
				}
			}
		}
		else
		{
			nullObjError("betItemProb2");
		}

		// Written as a float to match readFloat on the read side.
		stream.writeFloat(firstWinPointsRate);

		stream.writeInt(id);

		// Each flat array is written as a length followed by its ints. A null array writes no
		// length and reports its name.
		if(itemLimit!=null)
		{
			int[] arr1=itemLimit;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("itemLimit");
		}

		if(itemLimit2!=null)
		{
			int[] arr1=itemLimit2;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("itemLimit2");
		}

		if(itemRandomRange!=null)
		{
			int[] arr1=itemRandomRange;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("itemRandomRange");
		}

		if(itemRandomRange2!=null)
		{
			int[] arr1=itemRandomRange2;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("itemRandomRange2");
		}

		stream.writeInt(priority);

		stream.writeBoolean(showBalloon);

		// The card bonus arrays come last, in the same order toReadBytesFull reads them.
		if(useMoreCardFiveAddNum!=null)
		{
			int[] arr1=useMoreCardFiveAddNum;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("useMoreCardFiveAddNum");
		}

		if(useWildCardAddNum!=null)
		{
			int[] arr1=useWildCardAddNum;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("useWildCardAddNum");
		}

		// Closes the object begun by startWriteObj, using the offset it returned.
		stream.endWriteObj(_off);
	}
}
