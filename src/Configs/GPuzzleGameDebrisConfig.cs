/*
 * Keeps puzzleGameDebris rows in a static map keyed by one long built from pictureId and id, so
 * getG finds a row from the two ids. Each row's ints and its float and int arrays are serialized
 * in one fixed order. setGDic replaces the map; addGDic merges into it and then deletes the listed
 * keys.
 */
using System;
using ShineEngine;

/// <summary>
/// puzzleGameDebris表配置
/// </summary>
public class GPuzzleGameDebrisConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// picture id
	/// </summary>
	public int pictureId;

	/// <summary>
	/// gain score
	/// </summary>
	public int gainScore;

	/// <summary>
	/// offset position
	/// </summary>
	public float[] offsetPosition;

	/// <summary>
	/// position
	/// </summary>
	public int[] position;

	/// <summary>
	/// unlock need currency
	/// </summary>
	public int unlockNeedCurrency;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GPuzzleGameDebrisConfig> _dic=new LongObjectMap<GPuzzleGameDebrisConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPuzzleGameDebrisConfig getG(int pictureId,int id)
	{
		// pictureId fills the high 32 bits and id the low 32; for example pictureId 3 and id 5
		// give 3*2^32+5 = 12884901893. The uint cast stops a negative id from sign-extending over
		// pictureId's bits.
		return _dic.get((long)pictureId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GPuzzleGameDebrisConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GPuzzleGameDebrisConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPuzzleGameDebris");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are parsed as 64-bit values, so each must be the combined key rather
			// than a single id.
			_dic.remove(Convert.ToInt64(keys[i]));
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

		pictureId=stream.readInt();

		gainScore=stream.readInt();

		{
			int len1=stream.readLen();
			// An array is reused only when the stored length matches; a length of 0 gives an empty
			// array.
			if(offsetPosition==null || offsetPosition.Length!=len1)
				offsetPosition=new float[len1];
			float[] arr1=offsetPosition;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(position==null || position.Length!=len1)
				position=new int[len1];
			int[] arr1=position;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		unlockNeedCurrency=stream.readInt();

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

		stream.writeInt(pictureId);

		stream.writeInt(gainScore);

		// Each array goes out as a length followed by its elements, in the same order the reader
		// expects.
		if(offsetPosition!=null)
		{
			float[] arr1=offsetPosition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("offsetPosition");
		}

		if(position!=null)
		{
			int[] arr1=position;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("position");
		}

		stream.writeInt(unlockNeedCurrency);

		stream.endWriteObj(_off);
	}
}
