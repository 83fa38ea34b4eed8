/*
 * Holds one row of the fishing-rate table and a static map of all rows keyed by int id. Reading
 * and writing go through the byte stream in the same fixed field order, with two int arrays
 * written as a length followed by that many ints. The map is either replaced by setGDic or merged
 * by addGDic, which then removes the keys the config service lists for this table.
 */
using System;
using ShineEngine;

/// <summary>
/// fishingRate表配置
/// </summary>
public class GFishingRateConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// depth
	/// </summary>
	public int depth;

	/// <summary>
	/// down time
	/// </summary>
	public float downTime;

	/// <summary>
	/// fish count
	/// </summary>
	public int[] fishCount;

	/// <summary>
	/// fish min
	/// </summary>
	public int fishMin;

	/// <summary>
	/// fish show rat
	/// </summary>
	public int[] fishShowRat;

	/// <summary>
	/// up one speed
	/// </summary>
	public float upOneSpeed;

	/// <summary>
	/// up one time
	/// </summary>
	public float upOneTime;

	/// <summary>
	/// up two time
	/// </summary>
	public float upTwoTime;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GFishingRateConfig> _dic=new IntObjectMap<GFishingRateConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFishingRateConfig getG(int id)
	{
		// Looks up the row directly by id.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GFishingRateConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GFishingRateConfig> dic)
	{
		// New rows overwrite old ones with the same id before the removal pass runs.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFishingRate");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal key is parsed with Convert.ToInt32, so a non-numeric key throws.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		depth=stream.readInt();

		downTime=stream.readFloat();

		{
			int len1=stream.readLen();
			// A same-length array is refilled in place; otherwise a new one is allocated, and a
			// zero length gives an empty array.
			if(fishCount==null || fishCount.Length!=len1)
				fishCount=new int[len1];
			int[] arr1=fishCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		fishMin=stream.readInt();

		{
			int len1=stream.readLen();
			if(fishShowRat==null || fishShowRat.Length!=len1)
				fishShowRat=new int[len1];
			int[] arr1=fishShowRat;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		upOneSpeed=stream.readFloat();

		upOneTime=stream.readFloat();

		upTwoTime=stream.readFloat();

		// The read order is id, depth, downTime, fishCount, fishMin, fishShowRat, then the three
		// floats, and the write method must follow it.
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

		stream.writeInt(depth);

		stream.writeFloat(downTime);

		if(fishCount!=null)
		{
			int[] arr1=fishCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			// For a null fishCount, nullObjError is called and no length or elements are written
			// for this field.
			nullObjError("fishCount");
		}

		stream.writeInt(fishMin);

		if(fishShowRat!=null)
		{
			int[] arr1=fishShowRat;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("fishShowRat");
		}

		stream.writeFloat(upOneSpeed);

		stream.writeFloat(upOneTime);

		stream.writeFloat(upTwoTime);

		stream.endWriteObj(_off);
	}
}
