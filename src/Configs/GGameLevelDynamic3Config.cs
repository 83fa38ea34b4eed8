/*
 * Holds one row of the gameLevelDynamic3 table and a static store of all rows, keyed by abnType
 * and id packed into one long. A loader fills the store with setGDic for a full load or addGDic
 * for an incremental one, and getG reads from it. toReadBytesFull and toWriteBytesFull move a
 * row's fields through the byte stream in the same fixed order.
 */
using System;
using ShineEngine;

/// <summary>
/// gameLevelDynamic3表配置
/// </summary>
public class GGameLevelDynamic3Config:BaseConfig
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
	/// loop array
	/// </summary>
	public int[] loopArray;

	/// <summary>
	/// loop type
	/// </summary>
	public int loopType;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GGameLevelDynamic3Config> _dic=new LongObjectMap<GGameLevelDynamic3Config>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameLevelDynamic3Config getG(int abnType,int id)
	{
		// The abnType goes into the high 32 bits and id into the low 32. For example, abnType 2
		// and id 5 give 8589934597. The uint cast stops a negative id from sign-extending over the
		// high half.
		return _dic.get((long)abnType<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GGameLevelDynamic3Config> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GGameLevelDynamic3Config> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameLevelDynamic3");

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
			// An existing array of matching length is reused rather than reallocated.
			int len1=stream.readLen();
			if(loopArray==null || loopArray.Length!=len1)
				loopArray=new int[len1];
			int[] arr1=loopArray;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		loopType=stream.readInt();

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

		if(loopArray!=null)
		{
			int[] arr1=loopArray;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("loopArray");
		}

		stream.writeInt(loopType);

		stream.endWriteObj(_off);
	}
}
