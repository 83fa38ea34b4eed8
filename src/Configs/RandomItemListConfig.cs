/*
 * Stores rows of a table listing display items as DIntData entries alongside a weights array, in a
 * static int-keyed map read by get, replaced by setDic and merged into by addDic.
 * RewardConfig.getShowItems looks rows up by its randomListID and adds their showItems to its
 * display list. Fields cross the byte stream in the order id, showItems, weights.
 */
using System;
using ShineEngine;

/// <summary>
/// randomItemList表配置
/// </summary>
public class RandomItemListConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// show items
	/// </summary>
	public DIntData[] showItems;

	/// <summary>
	/// weights(showItems每项被抽中的权重,同序)
	/// </summary>
	public int[] weights;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<RandomItemListConfig> _dic=new IntObjectMap<RandomItemListConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static RandomItemListConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<RandomItemListConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<RandomItemListConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("randomItemList");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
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
			if(showItems==null || showItems.Length!=len1)
				showItems=new DIntData[len1];
			DIntData[] arr1=showItems;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				// Every entry is a new DIntData that reads its own fields from the stream, so
				// entries from an earlier read of this object are not reused even when the array
				// is.
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			// weights carries its own length prefix, which is read independently of the showItems
			// length.
			int len1=stream.readLen();
			if(weights==null || weights.Length!=len1)
				weights=new int[len1];
			int[] arr1=weights;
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

		stream.writeInt(id);

		if(showItems!=null)
		{
			DIntData[] arr1=showItems;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					// Each entry writes itself through writeBytesFull, mirroring readBytesFull on
					// the read side.
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("showItems");
				}
			}
		}
		else
		{
			nullObjError("showItems");
		}

		if(weights!=null)
		{
			int[] arr1=weights;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("weights");
		}

		stream.endWriteObj(_off);
	}
}
