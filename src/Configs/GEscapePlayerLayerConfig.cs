/*
 * Holds one row of the escapePlayerLayer table, stored in a static map under a 64-bit key built
 * from funId and id. Rows arrive through setGDic, which replaces the whole map, or addGDic, which
 * merges rows and then deletes the listed keys. getG packs its two ints the same way to look a row
 * up. toReadBytesFull and toWriteBytesFull walk the fields in one fixed order, and that order must
 * stay identical on both sides for a written row to read back.
 */
using System;
using ShineEngine;

/// <summary>
/// escapePlayerLayer表配置
/// </summary>
public class GEscapePlayerLayerConfig:BaseConfig
{
	/// <summary>
	/// curr stage
	/// </summary>
	public int currStage;

	/// <summary>
	/// fun id
	/// </summary>
	public int funId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// level range
	/// </summary>
	public DIntData levelRange;

	/// <summary>
	/// next stage
	/// </summary>
	public int nextStage;

	/// <summary>
	/// recharge range
	/// </summary>
	public DIntData rechargeRange;

	/// <summary>
	/// robot range
	/// </summary>
	public int[] robotRange;

	/// <summary>
	/// time range
	/// </summary>
	public DIntData timeRange;

	/// <summary>
	/// user layer range
	/// </summary>
	public int[] userLayerRange;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GEscapePlayerLayerConfig> _dic=new LongObjectMap<GEscapePlayerLayerConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GEscapePlayerLayerConfig getG(int funId,int id)
	{
		// funId fills the high 32 bits and id the low 32; casting id to uint stops a negative id
		// from sign-extending over funId. Example: funId 3 and id 5 give 3·2^32+5 = 12884901893.
		return _dic.get((long)funId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GEscapePlayerLayerConfig> dic)
	{
		// Stores the caller's map reference itself, so later changes made to that map show through
		// getG.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GEscapePlayerLayerConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gEscapePlayerLayer");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal strings are parsed with Convert.ToInt64, so each must hold the
			// already-combined 64-bit key (for example 12884901893), not the two ints separately;
			// a non-numeric entry throws FormatException.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GEscapePlayerLayerConfig> getGDic()
	{
		// Returns the live map, not a copy.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		currStage=stream.readInt();

		funId=stream.readInt();

		id=stream.readInt();

		// A new DIntData is made on each read, so a reference kept from an earlier read keeps its
		// old values.
		levelRange=new DIntData();
		levelRange.readBytesFull(stream);

		nextStage=stream.readInt();

		rechargeRange=new DIntData();
		rechargeRange.readBytesFull(stream);

		{
			int len1=stream.readLen();
			// The existing array is reused only when its length matches the incoming count; the
			// loop below overwrites every element, so no stale values remain.
			if(robotRange==null || robotRange.Length!=len1)
				robotRange=new int[len1];
			int[] arr1=robotRange;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		timeRange=new DIntData();
		timeRange.readBytesFull(stream);

		{
			int len1=stream.readLen();
			if(userLayerRange==null || userLayerRange.Length!=len1)
				userLayerRange=new int[len1];
			int[] arr1=userLayerRange;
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

		stream.writeInt(currStage);

		stream.writeInt(funId);

		stream.writeInt(id);

		if(levelRange!=null)
		{
			levelRange.writeBytesFull(stream);
		}
		else
		{
			// A null range is reported through nullObjError rather than written.
			nullObjError("levelRange");
		}

		stream.writeInt(nextStage);

		if(rechargeRange!=null)
		{
			rechargeRange.writeBytesFull(stream);
		}
		else
		{
			nullObjError("rechargeRange");
		}

		if(robotRange!=null)
		{
			int[] arr1=robotRange;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("robotRange");
		}

		if(timeRange!=null)
		{
			timeRange.writeBytesFull(stream);
		}
		else
		{
			nullObjError("timeRange");
		}

		if(userLayerRange!=null)
		{
			int[] arr1=userLayerRange;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("userLayerRange");
		}

		stream.endWriteObj(_off);
	}
}
