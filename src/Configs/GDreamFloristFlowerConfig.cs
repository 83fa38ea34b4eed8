/*
 * Holds one row of the dream-florist flower table in a static map keyed by a 64-bit value packed
 * from functionId and seedId. After the map is filled through setGDic or addGDic,
 * afterReadConfigAll must run to rebuild funcConfigMap. That map holds a per-function list sorted
 * by seedId, which getFlowerPrice searches. toReadBytesFull and toWriteBytesFull handle the fields
 * in the same fixed order.
 */
using System;
using ShineEngine;

/// <summary>
/// dreamFloristFlower表配置
/// </summary>
public class GDreamFloristFlowerConfig:BaseConfig
{
	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// disc icon path
	/// </summary>
	public string discIconPath;

	/// <summary>
	/// effect bud idle
	/// </summary>
	public string effectBudIdle;

	/// <summary>
	/// effect flower idle
	/// </summary>
	public string effectFlowerIdle;

	/// <summary>
	/// flower item
	/// </summary>
	public int flowerItem;

	/// <summary>
	/// growth state elapsed time
	/// </summary>
	public int[] growthStateElapsedTime;

	/// <summary>
	/// mature time
	/// </summary>
	public long matureTime;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// seed id
	/// </summary>
	public int seedId;

	/// <summary>
	/// spine res path
	/// </summary>
	public string spineResPath;

	/// <summary>
	/// price
	/// </summary>
	public DIntData price;

	/// <summary>
	/// 功能id->按种子id排的花
	/// </summary>
	public static IntObjectMap<SList<GDreamFloristFlowerConfig>> funcConfigMap=new IntObjectMap<SList<GDreamFloristFlowerConfig>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GDreamFloristFlowerConfig> _dic=new LongObjectMap<GDreamFloristFlowerConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDreamFloristFlowerConfig getG(int functionId,int seedId)
	{
		// functionId fills the high 32 bits and seedId the low 32 bits. The uint cast stops a
		// negative seedId from sign-extending over the high half. For functionId 3 and seedId 5
		// the key is 3*2^32+5 = 12884901893.
		return _dic.get((long)functionId<<32 | (uint)seedId);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GDreamFloristFlowerConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GDreamFloristFlowerConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDreamFloristFlower");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are in the packed 64-bit form, so they parse with Convert.ToInt64
			// rather than ToInt32.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// Builds a new map instead of clearing the old one, so rows dropped from _dic vanish from
		// the index. Until this runs again after a map change, the index stays stale.
		funcConfigMap=new IntObjectMap<SList<GDreamFloristFlowerConfig>>();

		_dic.forEachValue(v=>
		{
			funcConfigMap.computeIfAbsent(v.functionId,k=>new SList<GDreamFloristFlowerConfig>()).add(v);
		});

		// Sorting ascending by seedId gives each function's flowers in seed order.
		funcConfigMap.forEachValue(v=>v.sort((a,b)=>a.seedId.CompareTo(b.seedId)));
	}

	/// <summary>
	/// 获取功能里花(物品)的价格(key:货币类型,value:单价;没有为null)
	/// </summary>
	public static DIntData getFlowerPrice(int functionId,int itemId)
	{
		SList<GDreamFloristFlowerConfig> list=funcConfigMap.get(functionId);

		if(list==null)
			return null;

		// The linear scan returns the first row whose flowerItem matches. The returned DIntData is
		// that row's own instance, not a copy.
		for(int i=0,len=list.size();i<len;++i)
		{
			if(list.get(i).flowerItem==itemId)
				return list.get(i).price;
		}

		// Reached when the function has flowers but none of them produces itemId.
		return null;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		functionId=stream.readInt();

		discIconPath=stream.readUTF();

		effectBudIdle=stream.readUTF();

		effectFlowerIdle=stream.readUTF();

		flowerItem=stream.readInt();

		{
			int len1=stream.readLen();
			if(growthStateElapsedTime==null || growthStateElapsedTime.Length!=len1)
				growthStateElapsedTime=new int[len1];
			int[] arr1=growthStateElapsedTime;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		matureTime=stream.readLong();

		name=stream.readUTF();

		seedId=stream.readInt();

		spineResPath=stream.readUTF();

		// price is always a fresh object, unlike growthStateElapsedTime, which reuses an array of
		// the same length.
		price=new DIntData();
		price.readBytesFull(stream);

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(functionId);

		stream.writeUTF(discIconPath);

		stream.writeUTF(effectBudIdle);

		stream.writeUTF(effectFlowerIdle);

		stream.writeInt(flowerItem);

		if(growthStateElapsedTime!=null)
		{
			int[] arr1=growthStateElapsedTime;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("growthStateElapsedTime");
		}

		stream.writeLong(matureTime);

		stream.writeUTF(name);

		stream.writeInt(seedId);

		stream.writeUTF(spineResPath);

		if(price!=null)
		{
			price.writeBytesFull(stream);
		}
		else
		{
			nullObjError("price");
		}

		stream.endWriteObj(_off);
	}
}
