/*
 * Keeps pvpCollectExchangeDishes rows, each an id plus a list of DIntData materials, in a static
 * map keyed by id. getGDic exposes the map, and setGDic or addGDic replace or update it.
 */
using System;
using ShineEngine;

/// <summary>
/// pvpCollectExchangeDishes表配置
/// </summary>
public class GPvpCollectExchangeDishesConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// materials
	/// </summary>
	public DIntData[] materials;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GPvpCollectExchangeDishesConfig> _dic=new IntObjectMap<GPvpCollectExchangeDishesConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GPvpCollectExchangeDishesConfig> dic)
	{
		// Swapping the reference leaves any map returned earlier by getGDic unchanged and out of
		// reach of later updates.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GPvpCollectExchangeDishesConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPvpCollectExchangeDishes");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Convert.ToInt32 throws FormatException on a non-numeric key, ending the loop with
			// earlier removals already applied.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GPvpCollectExchangeDishesConfig> getGDic()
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

		{
			int len1=stream.readLen();
			// When the length matches, the old array is filled slot by slot with new DIntData
			// objects; otherwise a new array is allocated.
			if(materials==null || materials.Length!=len1)
				materials=new DIntData[len1];
			DIntData[] arr1=materials;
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

		if(materials!=null)
		{
			DIntData[] arr1=materials;
			// The count is written before the elements so the reader knows how many DIntData
			// objects follow.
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
					nullObjError("materials");
				}
			}
		}
		else
		{
			nullObjError("materials");
		}

		stream.endWriteObj(_off);
	}
}
