/*
 * Holds one smashEgg table row, made of an id, a functionID and a jagged rewardItems array, plus a
 * static map of all rows keyed by id. setGDic replaces the map and addGDic merges into it, then
 * removes the ids listed for gSmashEgg. toReadBytesFull must consume fields in the same order that
 * toWriteBytesFull emits them.
 */
using System;
using ShineEngine;

/// <summary>
/// smashEgg表配置
/// </summary>
public class GSmashEggConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// function id
	/// </summary>
	public int functionID;

	/// <summary>
	/// reward items
	/// </summary>
	public int[][] rewardItems;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GSmashEggConfig> _dic=new IntObjectMap<GSmashEggConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GSmashEggConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GSmashEggConfig> dic)
	{
		// The merge happens first, so any id in the removal list is dropped even if the incoming
		// map just added it.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gSmashEgg");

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
	public static IntObjectMap<GSmashEggConfig> getGDic()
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

		id=stream.readInt();

		functionID=stream.readInt();

		{
			int len1=stream.readLen();
			if(rewardItems==null || rewardItems.Length!=len1)
				rewardItems=new int[len1][];
			int[][] arr1=rewardItems;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				// Each reward row is a freshly allocated array sized by its own prefix. For
				// example, a prefix of 2 followed by two ints yields a two-element row.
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

		stream.writeInt(id);

		stream.writeInt(functionID);

		// The outer length is written, then each row's length and ints. A null outer array or a
		// null row writes nothing for itself and calls nullObjError.
		if(rewardItems!=null)
		{
			int[][] arr1=rewardItems;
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
					nullObjError("rewardItems");
				}
			}
		}
		else
		{
			nullObjError("rewardItems");
		}

		stream.endWriteObj(_off);
	}
}
