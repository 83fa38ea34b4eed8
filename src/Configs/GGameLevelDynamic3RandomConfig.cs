/*
 * Holds one row of the gameLevelDynamic3Random table, which carries two int lists,
 * difficultyDynamicId and difficultyDynamicWeight, and a static map of all rows keyed by abnType
 * and id packed into a long. Rows reach the map through setGDic or addGDic and are looked up
 * through getG. The read and write methods must list the fields in the same order, since values go
 * onto the stream without names.
 */
using System;
using ShineEngine;

/// <summary>
/// gameLevelDynamic3Random表配置
/// </summary>
public class GGameLevelDynamic3RandomConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// abn type
	/// </summary>
	public int abnType;

	/// <summary>
	/// difficulty dynamic id
	/// </summary>
	public int[] difficultyDynamicId;

	/// <summary>
	/// difficulty dynamic weight
	/// </summary>
	public int[] difficultyDynamicWeight;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GGameLevelDynamic3RandomConfig> _dic=new LongObjectMap<GGameLevelDynamic3RandomConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameLevelDynamic3RandomConfig getG(int abnType,int id)
	{
		// Negative id example: id -1 casts to uint 4294967295, so with abnType 1 the key is
		// 4294967296 + 4294967295 = 8589934591, and abnType stays intact in the high bits.
		return _dic.get((long)abnType<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GGameLevelDynamic3RandomConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GGameLevelDynamic3RandomConfig> dic)
	{
		// putAll writes into whatever map setGDic last installed, so the map the caller passed
		// there is changed too.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameLevelDynamic3Random");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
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

		abnType=stream.readInt();

		{
			// The length prefix comes first; with length 0 the loop is skipped and the field holds
			// an empty array.
			int len1=stream.readLen();
			if(difficultyDynamicId==null || difficultyDynamicId.Length!=len1)
				difficultyDynamicId=new int[len1];
			int[] arr1=difficultyDynamicId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(difficultyDynamicWeight==null || difficultyDynamicWeight.Length!=len1)
				difficultyDynamicWeight=new int[len1];
			int[] arr1=difficultyDynamicWeight;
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

		stream.writeInt(abnType);

		if(difficultyDynamicId!=null)
		{
			int[] arr1=difficultyDynamicId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("difficultyDynamicId");
		}

		if(difficultyDynamicWeight!=null)
		{
			int[] arr1=difficultyDynamicWeight;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("difficultyDynamicWeight");
		}

		stream.endWriteObj(_off);
	}
}
