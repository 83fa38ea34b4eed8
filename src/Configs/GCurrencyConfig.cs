/*
 * Extends the currency row with lists of activity ids and function ids, stores rows in a static
 * int map, and derives a second index from function id to currency id. afterReadConfigAll must run
 * after the map has been filled by setGDic or addGDic, since neither of those rebuilds the index.
 * getIDByFunctionID reads only that index, so until afterReadConfigAll runs, every lookup returns
 * 0.
 */
using System;
using ShineEngine;

/// <summary>
/// currency表配置
/// </summary>
public class GCurrencyConfig:CurrencyConfig
{
	/// <summary>
	/// activity ids
	/// </summary>
	public int[] activityIDs;

	/// <summary>
	/// function ids
	/// </summary>
	public int[] functionIDs;

	/// <summary>
	/// 功能id->货币id
	/// </summary>
	private static IntIntMap _functionDic=new IntIntMap();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GCurrencyConfig> _dic=new IntObjectMap<GCurrencyConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GCurrencyConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GCurrencyConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GCurrencyConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gCurrency");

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
		// A fresh map is built on each call, so function ids that have left the table do not
		// linger from an earlier build.
		_functionDic=new IntIntMap();

		_dic.forEachValue(v=>
		{
			// Every function id listed by a currency maps to that currency. If two currencies list
			// the same function id, which one is kept depends on visit order and on put.
			for(int i=0;i<v.functionIDs.Length;++i)
			{
				_functionDic.put(v.functionIDs[i],v.id);
			}
		});
	}

	/// <summary>
	/// 通过功能id获取货币id(没有为0)
	/// </summary>
	public static int getIDByFunctionID(int functionID)
	{
		// Returns 0 when no currency lists the function id, so callers treat 0 as "none".
		return _functionDic.getOrDefault(functionID,0);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		{
			int len1=stream.readLen();
			// activityIDs and functionIDs are read as length-prefixed int lists. An empty list
			// gives a zero-length array, never null, and afterReadConfigAll relies on this when it
			// reads functionIDs.Length.
			if(activityIDs==null || activityIDs.Length!=len1)
				activityIDs=new int[len1];
			int[] arr1=activityIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(functionIDs==null || functionIDs.Length!=len1)
				functionIDs=new int[len1];
			int[] arr1=functionIDs;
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

		// Each list is written as a length followed by its ints. A null list writes nothing and
		// calls nullObjError instead.
		if(activityIDs!=null)
		{
			int[] arr1=activityIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("activityIDs");
		}

		if(functionIDs!=null)
		{
			int[] arr1=functionIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("functionIDs");
		}

		stream.endWriteObj(_off);
	}
}
