/*
 * Holds one row of the buildingItemSuitIncome table in a static map keyed by a long that packs
 * buildID and index. The map is loaded whole through setGDic, or merged through addGDic and then
 * trimmed by the removal keys. Each row is read and written field by field in one fixed order.
 */
using System;
using ShineEngine;

/// <summary>
/// buildingItemSuitIncome表配置
/// </summary>
public class GBuildingItemSuitIncomeConfig:BaseConfig
{
	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// build id
	/// </summary>
	public int buildID;

	/// <summary>
	/// building items
	/// </summary>
	public int[] buildingItems;

	/// <summary>
	/// cd
	/// </summary>
	public int cd;

	/// <summary>
	/// items
	/// </summary>
	public DIntData items;

	/// <summary>
	/// source
	/// </summary>
	public int[] source;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GBuildingItemSuitIncomeConfig> _dic=new LongObjectMap<GBuildingItemSuitIncomeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingItemSuitIncomeConfig getG(int buildID,int index)
	{
		// buildID fills the high 32 bits and index the low 32 as unsigned. Example: buildID 2 and
		// index 1 give 8589934592 + 1 = 8589934593. Removal strings in addGDic must be this packed
		// value.
		return _dic.get((long)buildID<<32 | (uint)index);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GBuildingItemSuitIncomeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GBuildingItemSuitIncomeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingItemSuitIncome");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GBuildingItemSuitIncomeConfig> getGDic()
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

		// index is read before buildID even though buildID forms the high half of the key. The
		// stream order is independent of the key but must match toWriteBytesFull.
		index=stream.readInt();

		buildID=stream.readInt();

		{
			int len1=stream.readLen();
			if(buildingItems==null || buildingItems.Length!=len1)
				buildingItems=new int[len1];
			int[] arr1=buildingItems;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		cd=stream.readInt();

		// Unlike the arrays, items gets a fresh DIntData on every read instead of being reused.
		items=new DIntData();
		items.readBytesFull(stream);

		{
			int len1=stream.readLen();
			if(source==null || source.Length!=len1)
				source=new int[len1];
			int[] arr1=source;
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

		stream.writeInt(index);

		stream.writeInt(buildID);

		if(buildingItems!=null)
		{
			int[] arr1=buildingItems;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("buildingItems");
		}

		stream.writeInt(cd);

		// items writes itself through writeBytesFull, pairing with readBytesFull on the read side.
		// A null items only reaches nullObjError.
		if(items!=null)
		{
			items.writeBytesFull(stream);
		}
		else
		{
			nullObjError("items");
		}

		if(source!=null)
		{
			int[] arr1=source;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("source");
		}

		stream.endWriteObj(_off);
	}
}
