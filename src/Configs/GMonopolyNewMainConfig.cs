/*
 * Holds one row of the monopolyNewMain table in a static map keyed by id, mixing int arrays and a
 * DIntData array with scalar settings. toReadBytesFull and toWriteBytesFull walk the fields in the
 * same order. setGDic and addGDic load the map, and getG and getGDic expose it. getThrowDiceCost
 * searches the decoded throwDiceCost pairs, so it only works on a row that has been read.
 */
using System;
using ShineEngine;

/// <summary>
/// monopolyNewMain表配置
/// </summary>
public class GMonopolyNewMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// convert ratio
	/// </summary>
	public int[] convertRatio;

	/// <summary>
	/// game2 creat time
	/// </summary>
	public int game2CreatTime;

	/// <summary>
	/// game2 move speed
	/// </summary>
	public int[] game2MoveSpeed;

	/// <summary>
	/// game2 move time
	/// </summary>
	public int game2MoveTime;

	/// <summary>
	/// game2 time
	/// </summary>
	public int game2Time;

	/// <summary>
	/// gift un lock
	/// </summary>
	public int giftUnLock;

	/// <summary>
	/// level reward
	/// </summary>
	public int levelReward;

	/// <summary>
	/// loop reward
	/// </summary>
	public int loopReward;

	/// <summary>
	/// map id
	/// </summary>
	public int mapId;

	/// <summary>
	/// monoply currency
	/// </summary>
	public int monoplyCurrency;

	/// <summary>
	/// open convert abn test
	/// </summary>
	public int[] openConvertAbnTest;

	/// <summary>
	/// score currency
	/// </summary>
	public int scoreCurrency;

	/// <summary>
	/// throw dice cost
	/// </summary>
	public DIntData[] throwDiceCost;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMonopolyNewMainConfig> _dic=new IntObjectMap<GMonopolyNewMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMonopolyNewMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMonopolyNewMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMonopolyNewMainConfig> dic)
	{
		// The merge runs first and removal afterwards, so a key that is in both dic and the
		// "gMonopolyNewMain" remove list is gone when this returns.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMonopolyNewMain");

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
	public static IntObjectMap<GMonopolyNewMainConfig> getGDic()
	{
		// Returns the live map itself rather than a copy, so a caller that changes it changes what
		// getG sees.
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
			// Each array read follows the same pattern. It reads the length, reuses the current
			// array only if that length matches, then fills every slot in stream order.
			if(convertRatio==null || convertRatio.Length!=len1)
				convertRatio=new int[len1];
			int[] arr1=convertRatio;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		game2CreatTime=stream.readInt();

		{
			int len1=stream.readLen();
			if(game2MoveSpeed==null || game2MoveSpeed.Length!=len1)
				game2MoveSpeed=new int[len1];
			int[] arr1=game2MoveSpeed;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		game2MoveTime=stream.readInt();

		game2Time=stream.readInt();

		giftUnLock=stream.readInt();

		levelReward=stream.readInt();

		loopReward=stream.readInt();

		mapId=stream.readInt();

		monoplyCurrency=stream.readInt();

		{
			int len1=stream.readLen();
			if(openConvertAbnTest==null || openConvertAbnTest.Length!=len1)
				openConvertAbnTest=new int[len1];
			int[] arr1=openConvertAbnTest;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		scoreCurrency=stream.readInt();

		{
			int len1=stream.readLen();
			// DIntData entries are always freshly allocated and read, even when the array itself
			// is reused.
			if(throwDiceCost==null || throwDiceCost.Length!=len1)
				throwDiceCost=new DIntData[len1];
			DIntData[] arr1=throwDiceCost;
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

		// Write order mirrors toReadBytesFull field for field. Adding or moving a field means
		// changing both methods together, or readers decode later fields from the wrong bytes.
		stream.writeInt(id);

		if(convertRatio!=null)
		{
			int[] arr1=convertRatio;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("convertRatio");
		}

		stream.writeInt(game2CreatTime);

		if(game2MoveSpeed!=null)
		{
			int[] arr1=game2MoveSpeed;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("game2MoveSpeed");
		}

		stream.writeInt(game2MoveTime);

		stream.writeInt(game2Time);

		stream.writeInt(giftUnLock);

		stream.writeInt(levelReward);

		stream.writeInt(loopReward);

		stream.writeInt(mapId);

		stream.writeInt(monoplyCurrency);

		if(openConvertAbnTest!=null)
		{
			int[] arr1=openConvertAbnTest;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("openConvertAbnTest");
		}

		stream.writeInt(scoreCurrency);

		// A null throwDiceCost array and a null element inside it are both passed to nullObjError
		// under the field name.
		if(throwDiceCost!=null)
		{
			DIntData[] arr1=throwDiceCost;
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
					nullObjError("throwDiceCost");
				}
			}
		}
		else
		{
			nullObjError("throwDiceCost");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 投掷骰子的消耗(throwDiceCost的key为倍数,value为消耗;没有为-1)
	/// </summary>
	public int getThrowDiceCost(int bet)
	{
		// This is a linear scan in array order, and the first pair whose key equals bet wins, so
		// later duplicate keys are ignored. For example, pairs (1,10) and (2,25) give 25 for bet
		// 2. throwDiceCost must already be filled, since the array is dereferenced without a null
		// check.
		for(int i=0;i<throwDiceCost.Length;++i)
		{
			if(throwDiceCost[i].key==bet)
				return throwDiceCost[i].value;
		}

		// -1 means no pair has that key, as with bet 3 and the pairs above. Callers must check for
		// it before treating the result as a cost.
		return -1;
	}
}
