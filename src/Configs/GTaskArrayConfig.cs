/*
 * Stores taskArray rows by int id, each holding an ordered list of task ids, and reads or writes
 * that list as a length-prefixed int array after the base fields. setGDic swaps the whole static
 * map; addGDic merges a batch, then deletes the ids the config layer reports as removed for this
 * table.
 */
using System;
using ShineEngine;

/// <summary>
/// taskArray表配置
/// </summary>
public class GTaskArrayConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// task ids
	/// </summary>
	public int[] taskIDs;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GTaskArrayConfig> _dic=new IntObjectMap<GTaskArrayConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GTaskArrayConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GTaskArrayConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GTaskArrayConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gTaskArray");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal runs after the merge, so a key that is both in the new batch and in the
			// remove list ends up deleted.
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
			// The existing array is kept when its length already matches; for example, a row
			// re-read with 3 task ids overwrites the same 3-slot array in place.
			if(taskIDs==null || taskIDs.Length!=len1)
				taskIDs=new int[len1];
			int[] arr1=taskIDs;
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

		if(taskIDs!=null)
		{
			int[] arr1=taskIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("taskIDs");
		}

		stream.endWriteObj(_off);
	}
}
