/*
 * Adds an int array and an unlock type to the pushTopicType row and serializes them after the
 * parent class's fields. All rows live in a static map keyed by id, which getG looks up and
 * setGDic or addGDic replace or update.
 */
using System;
using ShineEngine;

/// <summary>
/// pushTopicType表配置
/// </summary>
public class GPushTopicTypeConfig:PushTopicTypeConfig
{
	/// <summary>
	/// arg
	/// </summary>
	public int[] arg;

	/// <summary>
	/// unlock type
	/// </summary>
	public int unlockType;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GPushTopicTypeConfig> _dic=new IntObjectMap<GPushTopicTypeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPushTopicTypeConfig getG(int id)
	{
		// The map is empty until setGDic or addGDic fills it, so lookups before loading find no
		// row.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GPushTopicTypeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GPushTopicTypeConfig> dic)
	{
		_dic.putAll(dic);

		// Removal runs after the merge, so a key that is both supplied and listed for removal does
		// not survive.
		string[] keys=BaseC.config.getRemoveKeyArr("gPushTopicType");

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
	public static IntObjectMap<GPushTopicTypeConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The parent's fields are read first, so this class's array and unlockType follow them in
		// the stream, mirroring the write order.
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		{
			int len1=stream.readLen();
			if(arg==null || arg.Length!=len1)
				arg=new int[len1];
			int[] arr1=arg;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		unlockType=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(arg!=null)
		{
			int[] arr1=arg;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("arg");
		}

		stream.writeInt(unlockType);

		stream.endWriteObj(_off);
	}
}
