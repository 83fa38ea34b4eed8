/*
 * Holds one sevenDayGift table row: an id, an icon path and two int arrays. All loaded rows sit in
 * a static map keyed by id. getG reads from that map, setGDic replaces it and addGDic merges into
 * it. toWriteBytesFull writes the fields in the order id, iconPath, openCondition, subFunctionIds,
 * and toReadBytesFull reads them back in the same order.
 */
using System;
using ShineEngine;

/// <summary>
/// sevenDayGift表配置
/// </summary>
public class GSevenDayGiftConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// icon path
	/// </summary>
	public string iconPath;

	/// <summary>
	/// open condition
	/// </summary>
	public int[] openCondition;

	/// <summary>
	/// sub function ids
	/// </summary>
	public int[] subFunctionIds;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GSevenDayGiftConfig> _dic=new IntObjectMap<GSevenDayGiftConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GSevenDayGiftConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GSevenDayGiftConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GSevenDayGiftConfig> dic)
	{
		// Entries are merged before the removal list for gSevenDayGift is applied, so listed ids
		// are gone afterwards even if the incoming map held them.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gSevenDayGift");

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

		iconPath=stream.readUTF();

		{
			int len1=stream.readLen();
			// An openCondition array of matching length is refilled in place; any other length, or
			// a null field, gets a new array.
			if(openCondition==null || openCondition.Length!=len1)
				openCondition=new int[len1];
			int[] arr1=openCondition;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(subFunctionIds==null || subFunctionIds.Length!=len1)
				subFunctionIds=new int[len1];
			int[] arr1=subFunctionIds;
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

		stream.writeUTF(iconPath);

		// Each array is written as its length followed by its ints. A null array writes neither
		// and triggers nullObjError with the field name.
		if(openCondition!=null)
		{
			int[] arr1=openCondition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("openCondition");
		}

		if(subFunctionIds!=null)
		{
			int[] arr1=subFunctionIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("subFunctionIds");
		}

		stream.endWriteObj(_off);
	}
}
