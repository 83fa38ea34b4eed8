/*
 * Holds one activityShake row, an id plus three DIntData arrays, and a static id-keyed map of rows
 * that setGDic replaces, addGDic merges and getGDic hands out directly. toReadBytesFull and
 * toWriteBytesFull walk the fields in the same order: commonPool, excellentPool, id, initPool.
 * Each array goes to the stream as a length followed by its elements. Any reordering on one side
 * has to be mirrored on the other, or every later field is read from the wrong bytes.
 */
using System;
using ShineEngine;

/// <summary>
/// activityShake表配置
/// </summary>
public class GActivityShakeConfig:BaseConfig
{
	/// <summary>
	/// common pool
	/// </summary>
	public DIntData[] commonPool;

	/// <summary>
	/// excellent pool
	/// </summary>
	public DIntData[] excellentPool;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// init pool
	/// </summary>
	public DIntData[] initPool;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityShakeConfig> _dic=new IntObjectMap<GActivityShakeConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityShakeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityShakeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityShake");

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
	public static IntObjectMap<GActivityShakeConfig> getGDic()
	{
		// The live map itself is returned, not a copy, so a caller that changes it changes the
		// lookups for everyone.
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
			// The existing array is kept when the incoming length matches and reallocated
			// otherwise. Either way every slot is filled with a newly read DIntData, so no old
			// element survives. A length of 0 yields an empty array, not null.
			if(commonPool==null || commonPool.Length!=len1)
				commonPool=new DIntData[len1];
			DIntData[] arr1=commonPool;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(excellentPool==null || excellentPool.Length!=len1)
				excellentPool=new DIntData[len1];
			DIntData[] arr1=excellentPool;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(initPool==null || initPool.Length!=len1)
				initPool=new DIntData[len1];
			DIntData[] arr1=initPool;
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

		// A null pool writes no length and is reported to nullObjError under the field name. A
		// null element inside is reported the same way and is not written.
		if(commonPool!=null)
		{
			DIntData[] arr1=commonPool;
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
					nullObjError("commonPool");
				}
			}
		}
		else
		{
			nullObjError("commonPool");
		}

		if(excellentPool!=null)
		{
			DIntData[] arr1=excellentPool;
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
					nullObjError("excellentPool");
				}
			}
		}
		else
		{
			nullObjError("excellentPool");
		}

		stream.writeInt(id);

		if(initPool!=null)
		{
			DIntData[] arr1=initPool;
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
					nullObjError("initPool");
				}
			}
		}
		else
		{
			nullObjError("initPool");
		}

		stream.endWriteObj(_off);
	}
}
