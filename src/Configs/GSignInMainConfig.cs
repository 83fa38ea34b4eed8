/*
 * Holds one signInMain table row: an id, an accumulated day count and two arrays of DIntData
 * rewards. All loaded rows live in a static id-keyed map that setGDic replaces and addGDic merges
 * into, with getG reading from it. Reads and writes handle fields in the same order, and each
 * reward element delegates its own bytes to DIntData's full read or write.
 */
using System;
using ShineEngine;

/// <summary>
/// signInMain表配置
/// </summary>
public class GSignInMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// accumulated day
	/// </summary>
	public int accumulatedDay;

	/// <summary>
	/// accumulated reward
	/// </summary>
	public DIntData[] accumulatedReward;

	/// <summary>
	/// continuous reward
	/// </summary>
	public DIntData[] continuousReward;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GSignInMainConfig> _dic=new IntObjectMap<GSignInMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GSignInMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GSignInMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GSignInMainConfig> dic)
	{
		// putAll runs before the gSignInMain removal keys are applied, so those keys are absent
		// afterwards.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gSignInMain");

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

		accumulatedDay=stream.readInt();

		{
			int len1=stream.readLen();
			// The outer array is reused only when its length equals the prefix; otherwise a new
			// one is allocated.
			if(accumulatedReward==null || accumulatedReward.Length!=len1)
				accumulatedReward=new DIntData[len1];
			DIntData[] arr1=accumulatedReward;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				// A new DIntData is created for every element, even when the array itself is
				// reused, so the element objects from the previous read are replaced rather than
				// refilled.
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(continuousReward==null || continuousReward.Length!=len1)
				continuousReward=new DIntData[len1];
			DIntData[] arr1=continuousReward;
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

		stream.writeInt(id);

		stream.writeInt(accumulatedDay);

		if(accumulatedReward!=null)
		{
			DIntData[] arr1=accumulatedReward;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				// A null element leaves its slot counted in the length already written, but no
				// bytes are written for it; nullObjError is called instead.
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("accumulatedReward");
				}
			}
		}
		else
		{
			nullObjError("accumulatedReward");
		}

		if(continuousReward!=null)
		{
			DIntData[] arr1=continuousReward;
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
					nullObjError("continuousReward");
				}
			}
		}
		else
		{
			nullObjError("continuousReward");
		}

		stream.endWriteObj(_off);
	}
}
