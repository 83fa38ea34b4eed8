/*
 * Holds one row of the buffActivityItem table and a static store of rows keyed by id.
 * toReadBytesFull and toWriteBytesFull handle the fields in the same order: id, parms, timelimit,
 * type. Each method wraps them in the stream's object start and end markers. The store is filled
 * by setGDic or addGDic and queried through getG.
 */
using System;
using ShineEngine;

/// <summary>
/// buffActivityItem表配置
/// </summary>
public class GBuffActivityItemConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// parms
	/// </summary>
	public int[][] parms;

	/// <summary>
	/// timelimit
	/// </summary>
	public long timelimit;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBuffActivityItemConfig> _dic=new IntObjectMap<GBuffActivityItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuffActivityItemConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBuffActivityItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBuffActivityItemConfig> dic)
	{
		// Incoming rows first overwrite entries with the same id, and this table's removal keys
		// are applied afterward. An id that is both supplied and listed for removal therefore ends
		// up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuffActivityItem");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each key must parse as a 32-bit integer; Convert.ToInt32 throws on text such as
			// "abc" or on values beyond int range.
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
			// The outer array is kept when its length matches the count read and replaced
			// otherwise, while inner rows are always new arrays. Example: the stream 2, 3, a, b,
			// c, 1, d yields parms {{a,b,c},{d}}.
			if(parms==null || parms.Length!=len1)
				parms=new int[len1][];
			int[][] arr1=parms;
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

		timelimit=stream.readLong();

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

		stream.writeInt(id);

		if(parms!=null)
		{
			int[][] arr1=parms;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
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
					nullObjError("parms");
				}
			}
		}
		else
		{
			nullObjError("parms");
		}

		stream.writeLong(timelimit);

		stream.writeInt(type);

		stream.endWriteObj(_off);
	}
}
