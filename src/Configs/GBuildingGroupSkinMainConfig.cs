/*
 * Holds one row of score settings, with an id, a diy flag and four int arrays named base, double,
 * triple and quattuor rate score, and keeps all rows in a static map keyed by id. setGDic swaps
 * the whole map, addGDic merges rows and then deletes the ids listed for removal, and getG reads a
 * row by id. The reader and writer share one field order: id, baseScore, doubleRateScore, isDiy,
 * quattuorRateScore, tripleRateScore.
 */
using System;
using ShineEngine;

/// <summary>
/// buildingGroupSkinMain表配置
/// </summary>
public class GBuildingGroupSkinMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// base score
	/// </summary>
	public int[] baseScore;

	/// <summary>
	/// double rate score
	/// </summary>
	public int[] doubleRateScore;

	/// <summary>
	/// is diy
	/// </summary>
	public bool isDiy;

	/// <summary>
	/// quattuor rate score
	/// </summary>
	public int[] quattuorRateScore;

	/// <summary>
	/// triple rate score
	/// </summary>
	public int[] tripleRateScore;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBuildingGroupSkinMainConfig> _dic=new IntObjectMap<GBuildingGroupSkinMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingGroupSkinMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildingGroupSkinMainConfig> dic)
	{
		// Replaces the map reference outright, so rows that exist only in the old map are gone
		// afterwards.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildingGroupSkinMainConfig> dic)
	{
		// Incoming rows are merged before any removal runs, so an id that is both added and listed
		// for removal ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingGroupSkinMain");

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

		{
			int len1=stream.readLen();
			// The array is replaced only when its length differs from the stream's; otherwise its
			// contents are overwritten in place, and any holder of the old reference sees the new
			// values.
			if(baseScore==null || baseScore.Length!=len1)
				baseScore=new int[len1];
			int[] arr1=baseScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(doubleRateScore==null || doubleRateScore.Length!=len1)
				doubleRateScore=new int[len1];
			int[] arr1=doubleRateScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// isDiy sits between doubleRateScore and quattuorRateScore on the wire, matching the
		// writeBoolean in toWriteBytesFull.
		isDiy=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(quattuorRateScore==null || quattuorRateScore.Length!=len1)
				quattuorRateScore=new int[len1];
			int[] arr1=quattuorRateScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(tripleRateScore==null || tripleRateScore.Length!=len1)
				tripleRateScore=new int[len1];
			int[] arr1=tripleRateScore;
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

		// Each array is written as writeLen of its length, then one writeInt per element; a null
		// array skips both and reports through nullObjError.
		if(baseScore!=null)
		{
			int[] arr1=baseScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("baseScore");
		}

		if(doubleRateScore!=null)
		{
			int[] arr1=doubleRateScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("doubleRateScore");
		}

		stream.writeBoolean(isDiy);

		if(quattuorRateScore!=null)
		{
			int[] arr1=quattuorRateScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("quattuorRateScore");
		}

		if(tripleRateScore!=null)
		{
			int[] arr1=tripleRateScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("tripleRateScore");
		}

		stream.endWriteObj(_off);
	}
}
