/*
 * Holds the activityDailyChallenge table rows: coin costs, completion ratios, free times, price
 * and reward ratios, shop currency and win reward ids. Rows sit in a static id-keyed map that
 * setGDic replaces and addGDic merges into. There is no per-id getter, and getConfig returns the
 * row with the smallest id. The two byte-stream methods handle the same fields in the same order,
 * and each array is prefixed by its length.
 */
using System;
using ShineEngine;

/// <summary>
/// activityDailyChallenge表配置
/// </summary>
public class GActivityDailyChallengeConfig:BaseConfig
{
	/// <summary>
	/// cost coin
	/// </summary>
	public DIntData[] costCoin;

	/// <summary>
	/// cost complete radio
	/// </summary>
	public int[] costCompleteRadio;

	/// <summary>
	/// free times
	/// </summary>
	public int freeTimes;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item price radio
	/// </summary>
	public float itemPriceRadio;

	/// <summary>
	/// product id
	/// </summary>
	public int productId;

	/// <summary>
	/// reward radio
	/// </summary>
	public float[] rewardRadio;

	/// <summary>
	/// shop currency type
	/// </summary>
	public int shopCurrencyType;

	/// <summary>
	/// win reward id
	/// </summary>
	public int[] winRewardID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityDailyChallengeConfig> _dic=new IntObjectMap<GActivityDailyChallengeConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityDailyChallengeConfig> dic)
	{
		// Replaces the map reference outright without merging, so getGDic and getConfig see only
		// the new map from then on.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityDailyChallengeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityDailyChallenge");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are applied after putAll, so an id that is both supplied and listed for
			// removal ends up absent; each key string must parse as Int32.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GActivityDailyChallengeConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 获取每日挑战配置(表中id最小的一条)
	/// </summary>
	public static GActivityDailyChallengeConfig getConfig()
	{
		// The keys come back sorted, so index 0 is the smallest id: keys {7, 3, 12} give row 3.
		IntList keys=_dic.getSortedKeyList();

		// An empty map, as before the table is read, yields null, so callers must check the result
		// before use.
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

		{
			int len1=stream.readLen();
			// Each array is reused only when its length equals the stored length, and DIntData
			// elements are always new objects filled by readBytesFull.
			if(costCoin==null || costCoin.Length!=len1)
				costCoin=new DIntData[len1];
			DIntData[] arr1=costCoin;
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
			if(costCompleteRadio==null || costCompleteRadio.Length!=len1)
				costCompleteRadio=new int[len1];
			int[] arr1=costCompleteRadio;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		freeTimes=stream.readInt();

		id=stream.readInt();

		// itemPriceRadio and rewardRadio hold floats, read with readFloat to match writeFloat in
		// toWriteBytesFull.
		itemPriceRadio=stream.readFloat();

		productId=stream.readInt();

		{
			int len1=stream.readLen();
			if(rewardRadio==null || rewardRadio.Length!=len1)
				rewardRadio=new float[len1];
			float[] arr1=rewardRadio;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		shopCurrencyType=stream.readInt();

		{
			int len1=stream.readLen();
			if(winRewardID==null || winRewardID.Length!=len1)
				winRewardID=new int[len1];
			int[] arr1=winRewardID;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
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

		// A null array calls nullObjError instead of writing its length, and the write order below
		// must stay aligned with the read order above.
		if(costCoin!=null)
		{
			DIntData[] arr1=costCoin;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				// A null element inside costCoin is passed to nullObjError, and nothing is written
				// for that slot.
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("costCoin");
				}
			}
		}
		else
		{
			nullObjError("costCoin");
		}

		if(costCompleteRadio!=null)
		{
			int[] arr1=costCompleteRadio;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("costCompleteRadio");
		}

		stream.writeInt(freeTimes);

		stream.writeInt(id);

		stream.writeFloat(itemPriceRadio);

		stream.writeInt(productId);

		if(rewardRadio!=null)
		{
			float[] arr1=rewardRadio;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("rewardRadio");
		}

		stream.writeInt(shopCurrencyType);

		if(winRewardID!=null)
		{
			int[] arr1=winRewardID;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("winRewardID");
		}

		stream.endWriteObj(_off);
	}
}
