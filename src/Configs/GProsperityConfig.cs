/*
 * Holds rows of a config table keyed by the pair of ab test type and level, stored in a static map
 * under a packed long key. A second static index groups the same rows as type, then level, then
 * row. afterReadConfigAll rebuilds that index from the main map, so it must run after setGDic or
 * addGDic, or getGDic returns stale groupings. Reads and writes walk the fields in the same order
 * after the base fields.
 */
using System;
using ShineEngine;

/// <summary>
/// prosperity表配置
/// </summary>
public class GProsperityConfig:BaseConfig
{
	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// abn type
	/// </summary>
	public int abnType;

	/// <summary>
	/// exp
	/// </summary>
	public int exp;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// lte coin
	/// </summary>
	public int lteCoin;

	/// <summary>
	/// lv reward
	/// </summary>
	public int lvReward;

	/// <summary>
	/// other reward
	/// </summary>
	public DIntData[] otherReward;

	/// <summary>
	/// rmb gift
	/// </summary>
	public int rmbGift;

	/// <summary>
	/// ab测试类型->(等级->配置)
	/// </summary>
	private static IntObjectMap<IntObjectMap<GProsperityConfig>> _abnDic=new IntObjectMap<IntObjectMap<GProsperityConfig>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GProsperityConfig> _dic=new LongObjectMap<GProsperityConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GProsperityConfig getG(int abnType,int level)
	{
		// abnType occupies the high 32 bits and level the low 32, and the uint cast keeps a
		// negative level from overwriting the high half; for example, abnType 1 and level 10 give
		// 4294967306.
		return _dic.get((long)abnType<<32 | (uint)level);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GProsperityConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GProsperityConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gProsperity");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// The index is rebuilt into a new map rather than updated in place, so rows that addGDic
		// removed from the main map drop out of it as well.
		_abnDic=new IntObjectMap<IntObjectMap<GProsperityConfig>>();

		_dic.forEachValue(v=>
		{
			_abnDic.computeIfAbsent(v.abnType,k=>new IntObjectMap<GProsperityConfig>()).put(v.level,v);
		});
	}

	/// <summary>
	/// 获取ab测试类型的繁荣度等级表(等级->配置,没有为空)
	/// </summary>
	public static IntObjectMap<GProsperityConfig> getGDic(int abnType)
	{
		IntObjectMap<GProsperityConfig> re=_abnDic.get(abnType);

		// An unknown type yields a new empty map on each call rather than null, and anything
		// written to it is not kept. A type that is found returns the live index map itself.
		if(re==null)
			return new IntObjectMap<GProsperityConfig>();

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		level=stream.readInt();

		abnType=stream.readInt();

		exp=stream.readInt();

		id=stream.readInt();

		lteCoin=stream.readInt();

		lvReward=stream.readInt();

		{
			int len1=stream.readLen();
			if(otherReward==null || otherReward.Length!=len1)
				otherReward=new DIntData[len1];
			DIntData[] arr1=otherReward;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		rmbGift=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(level);

		stream.writeInt(abnType);

		stream.writeInt(exp);

		stream.writeInt(id);

		stream.writeInt(lteCoin);

		stream.writeInt(lvReward);

		// A null array writes no length and only calls nullObjError. Null elements are reported
		// the same way, and nothing is written for them.
		if(otherReward!=null)
		{
			DIntData[] arr1=otherReward;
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
					nullObjError("otherReward");
				}
			}
		}
		else
		{
			nullObjError("otherReward");
		}

		stream.writeInt(rmbGift);

		stream.endWriteObj(_off);
	}
}
