/*
 * Holds one row of the boardGameReward table and indexes rows by a composite long built from
 * functionID, level and type. getG packs the three parts into that long, so a lookup only succeeds
 * if the map was keyed with the same packing. The removal strings in addGDic are parsed as that
 * packed long. Serialization handles the five ints and then the two int arrays, in declaration
 * order.
 */
using System;
using ShineEngine;

/// <summary>
/// boardGameReward表配置
/// </summary>
public class GBoardGameRewardConfig:BaseConfig
{
	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// abn type
	/// </summary>
	public int abnType;

	/// <summary>
	/// function id
	/// </summary>
	public int functionID;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// luck spin ids
	/// </summary>
	public int[] luckSpinIDs;

	/// <summary>
	/// reward ids
	/// </summary>
	public int[] rewardIDs;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GBoardGameRewardConfig> _dic=new LongObjectMap<GBoardGameRewardConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBoardGameRewardConfig getG(int functionID,int level,int type)
	{
		// functionID fills the high 32 bits, level bits 16–31 and type bits 0–15. The ushort casts
		// keep only the low 16 bits, so level 65537 packs like level 1 and type -1 becomes 65535.
		// Example: functionID 3, level 5, type 2 gives 3<<32 + 5<<16 + 2 = 12885229570.
		return _dic.get((long)functionID<<32 | (long)(ushort)level<<16 | (ushort)type);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GBoardGameRewardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GBoardGameRewardConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBoardGameReward");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal string must be the full packed long, such as "12885229570", not a
			// single id. Convert.ToInt64 throws on non-numeric text.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GBoardGameRewardConfig> getGDic()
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

		type=stream.readInt();

		level=stream.readInt();

		abnType=stream.readInt();

		functionID=stream.readInt();

		id=stream.readInt();

		{
			// The array is reused when its length already equals the count read; otherwise a new
			// array of that size replaces it.
			int len1=stream.readLen();
			if(luckSpinIDs==null || luckSpinIDs.Length!=len1)
				luckSpinIDs=new int[len1];
			int[] arr1=luckSpinIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(rewardIDs==null || rewardIDs.Length!=len1)
				rewardIDs=new int[len1];
			int[] arr1=rewardIDs;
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

		stream.writeInt(type);

		stream.writeInt(level);

		stream.writeInt(abnType);

		stream.writeInt(functionID);

		stream.writeInt(id);

		// A null array is reported through nullObjError by name, and neither a length nor values
		// are written for it.
		if(luckSpinIDs!=null)
		{
			int[] arr1=luckSpinIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("luckSpinIDs");
		}

		if(rewardIDs!=null)
		{
			int[] arr1=rewardIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("rewardIDs");
		}

		stream.endWriteObj(_off);
	}
}
