/*
 * Loads threeClearLevel rows, each with an id, a jagged array of item ids and an int flag, into a
 * static int-keyed map. After all rows are in, afterReadConfigAll rebuilds two static lookups from
 * that map: level id to a dictionary of layer index to item list, and level id to the flag. Both
 * lookups are replaced with new objects rather than cleared, so references taken earlier keep the
 * old data. Rows added through addGDic appear there only after afterReadConfigAll runs again.
 */
using System;
using ShineEngine;
using System.Collections.Generic;

/// <summary>
/// threeClearLevel表配置
/// </summary>
public class GThreeClearLevelConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// game items
	/// </summary>
	public int[][] gameItems;

	/// <summary>
	/// need random disturb
	/// </summary>
	public int needRandomDisturb;

	/// <summary>
	/// 关卡->(层->物品组)
	/// </summary>
	public static Dictionary<int,Dictionary<int,List<int>>> LevelGameItems=new Dictionary<int,Dictionary<int,List<int>>>();

	/// <summary>
	/// 关卡->是否需要随机打乱
	/// </summary>
	public static IntIntMap NeedRandomDisturbMap=new IntIntMap();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GThreeClearLevelConfig> _dic=new IntObjectMap<GThreeClearLevelConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GThreeClearLevelConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GThreeClearLevelConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gThreeClearLevel");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		LevelGameItems=new Dictionary<int,Dictionary<int,List<int>>>();
		NeedRandomDisturbMap=new IntIntMap();

		_dic.forEachValue(v=>
		{
			Dictionary<int,List<int>> floors=new Dictionary<int,List<int>>();

			// Layer keys are positions in gameItems, so a level with gameItems [[1,2],[3]] maps to
			// {0:[1,2],1:[3]}. Each List copies its row, so later edits to a list leave the config
			// array untouched.
			for(int i=0;i<v.gameItems.Length;++i)
			{
				floors[i]=new List<int>(v.gameItems[i]);
			}

			// Indexer assignment overwrites any earlier entry for the same id, where Add would
			// throw instead.
			LevelGameItems[v.id]=floors;
			NeedRandomDisturbMap.put(v.id,v.needRandomDisturb);
		});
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
			if(gameItems==null || gameItems.Length!=len1)
				gameItems=new int[len1][];
			int[][] arr1=gameItems;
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

		needRandomDisturb=stream.readInt();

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

		if(gameItems!=null)
		{
			int[][] arr1=gameItems;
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
					nullObjError("gameItems");
				}
			}
		}
		else
		{
			nullObjError("gameItems");
		}

		stream.writeInt(needRandomDisturb);

		stream.endWriteObj(_off);
	}
}
