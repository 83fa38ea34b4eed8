/*
 * Holds one row of the monopolyNewEvent table in a static map under a 64-bit key built from
 * functionId and id. toReadBytesFull decodes the fields and toWriteBytesFull encodes them in the
 * same order. addGDic merges an incremental batch before dropping the listed keys.
 */
using System;
using ShineEngine;

/// <summary>
/// monopolyNewEvent表配置
/// </summary>
public class GMonopolyNewEventConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// desc
	/// </summary>
	public string desc;

	/// <summary>
	/// event args
	/// </summary>
	public int[] eventArgs;

	/// <summary>
	/// event type
	/// </summary>
	public int eventType;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// title
	/// </summary>
	public string title;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GMonopolyNewEventConfig> _dic=new LongObjectMap<GMonopolyNewEventConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMonopolyNewEventConfig getG(int functionId,int id)
	{
		// functionId fills the high 32 bits and id the low 32. The uint cast stops a negative id
		// from sign-extending over the high half. For example, functionId 3 and id 5 give
		// 3*4294967296+5 = 12884901893.
		return _dic.get((long)functionId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GMonopolyNewEventConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GMonopolyNewEventConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMonopolyNewEvent");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Remove keys must be the combined 64-bit value written in decimal, such as
			// 12884901893, not the bare id.
			_dic.remove(Convert.ToInt64(keys[i]));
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

		functionId=stream.readInt();

		desc=stream.readUTF();

		{
			int len1=stream.readLen();
			// eventArgs is reused when the stored length matches and reallocated otherwise. A
			// stored length of 0 yields an empty array.
			if(eventArgs==null || eventArgs.Length!=len1)
				eventArgs=new int[len1];
			int[] arr1=eventArgs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		eventType=stream.readInt();

		icon=stream.readUTF();

		title=stream.readUTF();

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

		stream.writeInt(functionId);

		stream.writeUTF(desc);

		if(eventArgs!=null)
		{
			int[] arr1=eventArgs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("eventArgs");
		}

		stream.writeInt(eventType);

		stream.writeUTF(icon);

		stream.writeUTF(title);

		stream.endWriteObj(_off);
	}
}
