/*
 * Extends ExchangeConfig with args and maxCount, keeps rows in a static map keyed by id, and can
 * list the rows of one exchange group in ascending id order. The base class's fields are
 * serialized first, then this class's own, inside a start/end object pair.
 */
using System;
using ShineEngine;

/// <summary>
/// exchange表配置
/// </summary>
public class GExchangeConfig:ExchangeConfig
{
	/// <summary>
	/// args
	/// </summary>
	public int[] args;

	/// <summary>
	/// max count
	/// </summary>
	public int maxCount;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GExchangeConfig> _dic=new IntObjectMap<GExchangeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GExchangeConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GExchangeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GExchangeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gExchange");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取兑换组的配置(新组,按id排)
	/// </summary>
	public static SList<GExchangeConfig> getGExchangeConfigList(int groupID)
	{
		// A new list is built on each call, so an unknown group gives an empty list, and changing
		// the result does not affect the map.
		SList<GExchangeConfig> re=new SList<GExchangeConfig>();

		// Walking sorted keys instead of the map itself gives ascending id order; for example, ids
		// 3, 1, 2 in groups 7, 7, 8 return [1, 3] for group 7.
		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GExchangeConfig config=_dic.get(keys.get(i));

			if(config.groupID==groupID)
				re.add(config);
		}

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Base fields must be read before this class's own, matching the write order below.
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		{
			int len1=stream.readLen();
			if(args==null || args.Length!=len1)
				args=new int[len1];
			int[] arr1=args;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		maxCount=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(args!=null)
		{
			int[] arr1=args;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("args");
		}

		stream.writeInt(maxCount);

		stream.endWriteObj(_off);
	}
}
