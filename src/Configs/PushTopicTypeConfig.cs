/*
 * Stores rows of a table with a float argument list, an id, a topic string and a type, in a static
 * int-keyed map that get reads, getDic hands out directly, setDic replaces and addDic merges into.
 * Each row is read from and written to a byte stream field by field, in the order args, id, topic,
 * type, between object markers. The reader and writer must list the fields in the same order for a
 * row to round-trip.
 */
using System;
using ShineEngine;

/// <summary>
/// pushTopicType表配置
/// </summary>
public class PushTopicTypeConfig:BaseConfig
{
	/// <summary>
	/// args
	/// </summary>
	public float[] args;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// topic
	/// </summary>
	public string topic;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<PushTopicTypeConfig> _dic=new IntObjectMap<PushTopicTypeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static PushTopicTypeConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<PushTopicTypeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<PushTopicTypeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("pushTopicType");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<PushTopicTypeConfig> getDic()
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

		{
			int len1=stream.readLen();
			// The existing array is reused when its length matches the incoming count and
			// reallocated otherwise, so a repeat read into the same object overwrites it in place.
			if(args==null || args.Length!=len1)
				args=new float[len1];
			float[] arr1=args;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		topic=stream.readUTF();

		type=stream.readInt();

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
			float[] arr1=args;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("args");
		}

		stream.writeInt(id);

		stream.writeUTF(topic);

		stream.writeInt(type);

		stream.endWriteObj(_off);
	}
}
