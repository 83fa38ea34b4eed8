/*
 * Holds one row of the eatChickenDanGrading table, including two jagged reward arrays, and a
 * static lookup keyed by function id and dan grading id packed into a long. setGDic replaces the
 * lookup. addGDic merges an increment and then deletes the keys listed under this table's removal
 * name. toReadBytesFull decodes a row and toWriteBytesFull encodes it. Both must visit the nine
 * fields in identical order, or every later field is taken from the wrong bytes.
 */
using System;
using ShineEngine;

/// <summary>
/// eatChickenDanGrading表配置
/// </summary>
public class GEatChickenDanGradingConfig:BaseConfig
{
	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// dan grading id
	/// </summary>
	public int danGradingId;

	/// <summary>
	/// demotion dangrading
	/// </summary>
	public int demotionDangrading;

	/// <summary>
	/// enter level limit
	/// </summary>
	public int enterLevelLimit;

	/// <summary>
	/// rank reward infos
	/// </summary>
	public int[][] rankRewardInfos;

	/// <summary>
	/// rise dangrading
	/// </summary>
	public int riseDangrading;

	/// <summary>
	/// rise reward infos
	/// </summary>
	public int[][] riseRewardInfos;

	/// <summary>
	/// score limit
	/// </summary>
	public int scoreLimit;

	/// <summary>
	/// war game time
	/// </summary>
	public int warGameTime;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GEatChickenDanGradingConfig> _dic=new LongObjectMap<GEatChickenDanGradingConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GEatChickenDanGradingConfig getG(int functionId,int danGradingId)
	{
		// The high 32 bits carry functionId and the low 32 bits carry danGradingId. The uint cast
		// keeps a negative grade id from overwriting the high half. Example: functionId 2,
		// danGradingId 7 gives 2<<32|7 = 8589934599.
		return _dic.get((long)functionId<<32 | (uint)danGradingId);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GEatChickenDanGradingConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GEatChickenDanGradingConfig> dic)
	{
		_dic.putAll(dic);

		// The removal list is fetched after the merge, so a listed key is deleted even if the
		// increment has just put it back.
		string[] keys=BaseC.config.getRemoveKeyArr("gEatChickenDanGrading");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Keys are parsed as the packed long. Text that is not a valid Int64 makes
			// Convert.ToInt64 throw and leaves the remaining keys in place.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The base fields come first, so the subclass fields start exactly where the base read
		// stopped.
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		functionId=stream.readInt();

		danGradingId=stream.readInt();

		demotionDangrading=stream.readInt();

		enterLevelLimit=stream.readInt();

		{
			int len1=stream.readLen();
			// The outer array is reused when its length is unchanged. Each inner row is freshly
			// allocated from its own length prefix, so rows may differ in length. A length of 0
			// gives an empty row.
			if(rankRewardInfos==null || rankRewardInfos.Length!=len1)
				rankRewardInfos=new int[len1][];
			int[][] arr1=rankRewardInfos;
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

		riseDangrading=stream.readInt();

		{
			int len1=stream.readLen();
			// This decodes the same way as rankRewards. Its position after riseDangrading must
			// match the write side.
			if(riseRewardInfos==null || riseRewardInfos.Length!=len1)
				riseRewardInfos=new int[len1][];
			int[][] arr1=riseRewardInfos;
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

		scoreLimit=stream.readInt();

		warGameTime=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(functionId);

		stream.writeInt(danGradingId);

		stream.writeInt(demotionDangrading);

		stream.writeInt(enterLevelLimit);

		// A null outer array or a null row is reported through nullObjError and adds no bytes for
		// that array or row.
		if(rankRewardInfos!=null)
		{
			int[][] arr1=rankRewardInfos;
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
					nullObjError("rankRewardInfos");
				}
			}
		}
		else
		{
			nullObjError("rankRewardInfos");
		}

		stream.writeInt(riseDangrading);

		if(riseRewardInfos!=null)
		{
			int[][] arr1=riseRewardInfos;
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
					nullObjError("riseRewardInfos");
				}
			}
		}
		else
		{
			nullObjError("riseRewardInfos");
		}

		stream.writeInt(scoreLimit);

		stream.writeInt(warGameTime);

		// Closes the object opened by startWriteObj, using the offset it returned.
		stream.endWriteObj(_off);
	}
}
