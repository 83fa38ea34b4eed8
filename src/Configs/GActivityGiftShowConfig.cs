/*
 * Holds activityGiftShow rows: an id plus three int lists of finished function ids, package
 * activity ids and unfinished function ids. Rows live in a static id-keyed map that setGDic
 * replaces, addGDic merges into and getG reads; addGDic applies removals after merging. The read
 * and write methods handle each list as a length followed by that many ints, in the same field
 * order.
 */
using System;
using ShineEngine;

/// <summary>
/// activityGiftShow表配置
/// </summary>
public class GActivityGiftShowConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// finished function ids
	/// </summary>
	public int[] finishedFunctionIds;

	/// <summary>
	/// package activity ids
	/// </summary>
	public int[] packageActivityIds;

	/// <summary>
	/// unfinished function ids
	/// </summary>
	public int[] unfinishedFunctionIds;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityGiftShowConfig> _dic=new IntObjectMap<GActivityGiftShowConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityGiftShowConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityGiftShowConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityGiftShowConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityGiftShow");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Runs after putAll, so an id that is both supplied and listed for removal ends up
			// absent. A key string that is not an Int32 makes Convert.ToInt32 throw.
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
			// The existing array is kept when the stored length matches, and every slot is
			// overwritten; otherwise a new array of that length replaces it. A length of 0 gives
			// an empty array, not null.
			if(finishedFunctionIds==null || finishedFunctionIds.Length!=len1)
				finishedFunctionIds=new int[len1];
			int[] arr1=finishedFunctionIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(packageActivityIds==null || packageActivityIds.Length!=len1)
				packageActivityIds=new int[len1];
			int[] arr1=packageActivityIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(unfinishedFunctionIds==null || unfinishedFunctionIds.Length!=len1)
				unfinishedFunctionIds=new int[len1];
			int[] arr1=unfinishedFunctionIds;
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

		// A null list calls nullObjError and writes no length, while an empty list writes length
		// 0, which reads back as an empty array.
		if(finishedFunctionIds!=null)
		{
			int[] arr1=finishedFunctionIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("finishedFunctionIds");
		}

		if(packageActivityIds!=null)
		{
			int[] arr1=packageActivityIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("packageActivityIds");
		}

		if(unfinishedFunctionIds!=null)
		{
			int[] arr1=unfinishedFunctionIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("unfinishedFunctionIds");
		}

		// Closes the object bracket with the offset that startWriteObj returned.
		stream.endWriteObj(_off);
	}
}
