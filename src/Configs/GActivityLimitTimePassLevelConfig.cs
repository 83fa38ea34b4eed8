/*
 * Holds one activityLimitTimePassLevel row and a static map keyed by a 64-bit value built from
 * index and id. Both read and write handle id, index, needLevel in that order. setGDic swaps the
 * map, and addGDic merges a delta and then removes the listed keys.
 */
using System;
using ShineEngine;

/// <summary>
/// activityLimitTimePassLevel表配置
/// </summary>
public class GActivityLimitTimePassLevelConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// need level
	/// </summary>
	public int needLevel;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GActivityLimitTimePassLevelConfig> _dic=new LongObjectMap<GActivityLimitTimePassLevelConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityLimitTimePassLevelConfig getG(int index,int id)
	{
		// index fills the high 32 bits and id the low 32 bits. The uint cast keeps a negative id
		// from sign-extending over index. Example: index 2 and id 5 give 2×4294967296+5 =
		// 8589934597.
		return _dic.get((long)index<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GActivityLimitTimePassLevelConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GActivityLimitTimePassLevelConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityLimitTimePassLevel");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are parsed as Int64, so they must be the combined value, for example
			// "8589934597", and not the separate index and id.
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

		index=stream.readInt();

		needLevel=stream.readInt();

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

		stream.writeInt(index);

		stream.writeInt(needLevel);

		stream.endWriteObj(_off);
	}
}
