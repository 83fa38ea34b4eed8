/*
 * Holds rows of a table keyed by the pair (functionID, index), packed into one long in a static
 * map that is exposed whole through getGDic. setGDic replaces the map, and addGDic merges into it
 * and then removes keys. The byte methods move scalar fields, a jagged int array and an array of
 * DIntData in one fixed order.
 */
using System;
using ShineEngine;

/// <summary>
/// gashapon表配置
/// </summary>
public class GGashaponConfig:BaseConfig
{
	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// function id
	/// </summary>
	public int functionID;

	/// <summary>
	/// product id
	/// </summary>
	public int productId;

	/// <summary>
	/// reward items
	/// </summary>
	public int[][] rewardItems;

	/// <summary>
	/// show items
	/// </summary>
	public DIntData[] showItems;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GGashaponConfig> _dic=new LongObjectMap<GGashaponConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGashaponConfig getG(int functionID,int index)
	{
		// functionID goes in the high 32 bits and index in the low 32. index is cast to uint so a
		// negative value does not spill into the high half; functionID 3 and index 1 give
		// 12884901889.
		return _dic.get((long)functionID<<32 | (uint)index);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GGashaponConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GGashaponConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGashapon");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are parsed as longs and must be the packed pair value, not a bare
			// index.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GGashaponConfig> getGDic()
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

		index=stream.readInt();

		functionID=stream.readInt();

		productId=stream.readInt();

		{
			// The outer array is reused on a matching length, but each inner row is new and sized
			// by its own length prefix, so rows can differ in length.
			int len1=stream.readLen();
			if(rewardItems==null || rewardItems.Length!=len1)
				rewardItems=new int[len1][];
			int[][] arr1=rewardItems;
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

		{
			int len1=stream.readLen();
			if(showItems==null || showItems.Length!=len1)
				showItems=new DIntData[len1];
			DIntData[] arr1=showItems;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				// Each element is a fresh DIntData filled by its own readBytesFull.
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

		stream.writeInt(index);

		stream.writeInt(functionID);

		stream.writeInt(productId);

		if(rewardItems!=null)
		{
			int[][] arr1=rewardItems;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// Each inner row is null-checked too, and a null row is reported through
				// nullObjError under the same field name.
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

		if(showItems!=null)
		{
			DIntData[] arr1=showItems;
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
					nullObjError("showItems");
				}
			}
		}
		else
		{
			nullObjError("showItems");
		}

		stream.endWriteObj(_off);
	}
}
