/*
 * Holds one row of the constellChallenge table and keeps every loaded row in a static array
 * indexed by id, so a lookup is a bounds check plus an index. setGDic replaces the whole array,
 * addGDic merges an incremental array and then clears the ids listed for removal, and getG reads
 * from whichever array is current. toReadBytesFull and toWriteBytesFull move the fields in the
 * same fixed order, so a change to one must be made the same way in the other.
 */
using System;
using ShineEngine;

/// <summary>
/// constellChallenge表配置
/// </summary>
public class GConstellChallengeConfig:BaseConfig
{
	/// <summary>
	/// add card shop id
	/// </summary>
	public int addCardShopId;

	/// <summary>
	/// finish lv
	/// </summary>
	public int finishLv;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item id
	/// </summary>
	public int itemId;

	/// <summary>
	/// level reward
	/// </summary>
	public int[][] levelReward;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// point reward
	/// </summary>
	public DIntData[] pointReward;

	/// <summary>
	/// skin id
	/// </summary>
	public int skinId;

	/// <summary>
	/// star cost
	/// </summary>
	public long starCost;

	/// <summary>
	/// start lv
	/// </summary>
	public int startLv;

	/// <summary>
	/// time range
	/// </summary>
	public int[][] timeRange;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static GConstellChallengeConfig[] _dic=new GConstellChallengeConfig[0];

	/// <summary>
	/// 获取
	/// </summary>
	public static GConstellChallengeConfig getG(int id)
	{
		// Out-of-range ids, negative ones included, give null rather than an exception. With 3
		// rows loaded, getG(3) and getG(-1) both return null, and so does any call before a table
		// is set, because the array starts empty.
		if(id<0 || id>=_dic.Length)
			return null;

		// A slot inside the range can still be null, either for an id with no row or for one
		// cleared by addGDic, so callers must check the result.
		return _dic[id];
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(GConstellChallengeConfig[] dic)
	{
		// Swaps in the caller's array as the live store, so rows merged in earlier are no longer
		// reachable through getG.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(GConstellChallengeConfig[] dic)
	{
		_dic=ObjectUtils.arrayPutAll(_dic,dic);

		// Removal keys are applied only after the merge, so an id that also appears in the
		// incoming array still ends up null.
		string[] keys=BaseC.config.getRemoveKeyArr("gConstellChallenge");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each key must be a decimal integer string, because Convert.ToInt32 throws on
			// anything else; removals applied before that key stay applied.
			int id=Convert.ToInt32(keys[i]);

			// Keys beyond the array are skipped rather than growing it, so removing id 10 from a
			// 5-slot array does nothing.
			if(id>=0 && id<_dic.Length)
				_dic[id]=null;
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static GConstellChallengeConfig[] getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The offset returned here is passed to endReadObj after the last field, and every read in
		// between must follow the writer's order exactly.
		int _off=stream.startReadObj();

		addCardShopId=stream.readInt();

		finishLv=stream.readInt();

		id=stream.readInt();

		itemId=stream.readInt();

		{
			int len1=stream.readLen();
			// The outer array is reused when its length already matches the stream, but every
			// inner row is freshly allocated below.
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

		name=stream.readUTF();

		{
			int len1=stream.readLen();
			// Each element is a new DIntData filled from the stream, even when the outer array is
			// reused.
			if(pointReward==null || pointReward.Length!=len1)
				pointReward=new DIntData[len1];
			DIntData[] arr1=pointReward;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		skinId=stream.readInt();

		// starCost is the only 64-bit field here, read with readLong to pair with writeLong in the
		// writer.
		starCost=stream.readLong();

		startLv=stream.readInt();

		{
			int len1=stream.readLen();
			if(timeRange==null || timeRange.Length!=len1)
				timeRange=new int[len1][];
			int[][] arr1=timeRange;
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

		stream.writeInt(addCardShopId);

		stream.writeInt(finishLv);

		stream.writeInt(id);

		stream.writeInt(itemId);

		// A non-null array is written as its length, then each row's own length and values. A null
		// array or a null row writes nothing for itself and calls nullObjError instead.
		if(levelReward!=null)
		{
			int[][] arr1=levelReward;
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
					nullObjError("levelReward");
				}
			}
		}
		else
		{
			nullObjError("levelReward");
		}

		stream.writeUTF(name);

		if(pointReward!=null)
		{
			DIntData[] arr1=pointReward;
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
					nullObjError("pointReward");
				}
			}
		}
		else
		{
			nullObjError("pointReward");
		}

		stream.writeInt(skinId);

		stream.writeLong(starCost);

		stream.writeInt(startLv);

		if(timeRange!=null)
		{
			int[][] arr1=timeRange;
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
					nullObjError("timeRange");
				}
			}
		}
		else
		{
			nullObjError("timeRange");
		}

		stream.endWriteObj(_off);
	}
}
