/*
 * Holds rows of the cost table, each with an id plus currency and items arrays of DIntData, in a
 * static int-keyed map that get reads. setDic swaps the whole map, while addDic merges an
 * incremental map and then drops the keys listed under "cost". The read and write methods handle
 * the same field order (id, currency, items), so a change on one side must be matched on the
 * other.
 */
using System;
using ShineEngine;

/// <summary>
/// cost表配置
/// </summary>
public class CostConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// currency
	/// </summary>
	public DIntData[] currency;

	/// <summary>
	/// items
	/// </summary>
	public DIntData[] items;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<CostConfig> _dic=new IntObjectMap<CostConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static CostConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<CostConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<CostConfig> dic)
	{
		// Merge comes first so removals win: an id that is both added here and listed for removal
		// ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("cost");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys arrive as strings, and Convert.ToInt32 throws a FormatException on any
			// key that is not numeric.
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

		{
			int len1=stream.readLen();
			// An existing array is reused only when its length matches, but every slot is still
			// filled with a newly read DIntData.
			if(currency==null || currency.Length!=len1)
				currency=new DIntData[len1];
			DIntData[] arr1=currency;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(items==null || items.Length!=len1)
				items=new DIntData[len1];
			DIntData[] arr1=items;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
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

		if(currency!=null)
		{
			DIntData[] arr1=currency;
			// Each array is written as a length followed by its elements, which is the layout
			// readLen and the read loop expect.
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
					nullObjError("currency");
				}
			}
		}
		else
		{
			nullObjError("currency");
		}

		if(items!=null)
		{
			DIntData[] arr1=items;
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
					nullObjError("items");
				}
			}
		}
		else
		{
			nullObjError("items");
		}

		stream.endWriteObj(_off);
	}
}
