/*
 * Holds one row of the eatChickenMain table, three of whose fields are int arrays, and a static
 * map of rows keyed by id. setGDic swaps in a whole map. addGDic merges an increment and then
 * deletes the listed ids. getGDic hands callers the live map. toReadBytesFull and toWriteBytesFull
 * mirror each other field by field, with each array carried as a length followed by its values.
 */
using System;
using ShineEngine;

/// <summary>
/// eatChickenMain表配置
/// </summary>
public class GEatChickenMainConfig:BaseConfig
{
	/// <summary>
	/// add score
	/// </summary>
	public int[] addScore;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// init dangrading
	/// </summary>
	public int initDangrading;

	/// <summary>
	/// winning num
	/// </summary>
	public int[] winningNum;

	/// <summary>
	/// winning num double
	/// </summary>
	public int[] winningNumDouble;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GEatChickenMainConfig> _dic=new IntObjectMap<GEatChickenMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GEatChickenMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GEatChickenMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GEatChickenMainConfig> dic)
	{
		// The increment is merged first. If getRemoveKeyArr returns null, it is kept as is.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gEatChickenMain");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Convert.ToInt32 throws FormatException or OverflowException for keys that are not
			// numeric or lie outside the int range.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GEatChickenMainConfig> getGDic()
	{
		// This returns the field itself. A caller that keeps it still holds the old map after a
		// later setGDic replaces the field.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The offset returned here must be handed back to endReadObj once the last field has been
		// read.
		int _off=stream.startReadObj();

		{
			int len1=stream.readLen();
			// The array is reused when the stored length matches, and its values are overwritten
			// in place. Otherwise a new array of the stream's length is allocated. A length of 0
			// yields an empty array.
			if(addScore==null || addScore.Length!=len1)
				addScore=new int[len1];
			int[] arr1=addScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		initDangrading=stream.readInt();

		{
			int len1=stream.readLen();
			if(winningNum==null || winningNum.Length!=len1)
				winningNum=new int[len1];
			int[] arr1=winningNum;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(winningNumDouble==null || winningNumDouble.Length!=len1)
				winningNumDouble=new int[len1];
			int[] arr1=winningNumDouble;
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

		// A null array calls nullObjError and writes no length for that field.
		if(addScore!=null)
		{
			int[] arr1=addScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("addScore");
		}

		stream.writeInt(id);

		stream.writeInt(initDangrading);

		if(winningNum!=null)
		{
			int[] arr1=winningNum;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("winningNum");
		}

		if(winningNumDouble!=null)
		{
			int[] arr1=winningNumDouble;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("winningNumDouble");
		}

		stream.endWriteObj(_off);
	}
}
