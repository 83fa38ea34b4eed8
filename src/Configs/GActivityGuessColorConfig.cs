/*
 * Describes one activityGuessColor row: two length-prefixed arrays around a long and an int, plus
 * a static map keyed by id. toReadBytesFull and toWriteBytesFull both walk colorIDs, guessCost,
 * id, resPaths in that order, so adding or moving a field means editing both. setGDic swaps the
 * map, and addGDic merges a delta and then removes the keys listed for "gActivityGuessColor".
 * getGDic hands out the live map itself, so a caller that changes it also changes what getG
 * returns.
 */
using System;
using ShineEngine;

/// <summary>
/// activityGuessColor表配置
/// </summary>
public class GActivityGuessColorConfig:BaseConfig
{
	/// <summary>
	/// color ids
	/// </summary>
	public int[] colorIDs;

	/// <summary>
	/// guess cost
	/// </summary>
	public long guessCost;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// res paths
	/// </summary>
	public string[] resPaths;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityGuessColorConfig> _dic=new IntObjectMap<GActivityGuessColorConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityGuessColorConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityGuessColorConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityGuessColorConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityGuessColor");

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
	public static IntObjectMap<GActivityGuessColorConfig> getGDic()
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

		{
			int len1=stream.readLen();
			// On a re-read, an array of matching length is overwritten in place. Otherwise, for
			// example with 3 stored ids and an incoming count of 4, a new int[4] replaces it.
			if(colorIDs==null || colorIDs.Length!=len1)
				colorIDs=new int[len1];
			int[] arr1=colorIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		guessCost=stream.readLong();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(resPaths==null || resPaths.Length!=len1)
				resPaths=new string[len1];
			string[] arr1=resPaths;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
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

		// A null array is passed to nullObjError instead of being written. An empty array is
		// written as a count of 0 with no elements.
		if(colorIDs!=null)
		{
			int[] arr1=colorIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("colorIDs");
		}

		stream.writeLong(guessCost);

		stream.writeInt(id);

		if(resPaths!=null)
		{
			string[] arr1=resPaths;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("resPaths");
		}

		stream.endWriteObj(_off);
	}
}
