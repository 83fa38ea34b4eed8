/*
 * Holds one row of the gameLevelAdd5 table. All rows sit in a static map whose long key packs
 * abnType into the high 32 bits and id into the low 32 bits. Rows are installed by setGDic or
 * merged by addGDic. The read and write methods handle the fields in the same order, with matchPos
 * as a length-prefixed int array.
 */
using System;
using ShineEngine;

/// <summary>
/// gameLevelAdd5表配置
/// </summary>
public class GGameLevelAdd5Config:BaseConfig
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
	/// match count
	/// </summary>
	public int matchCount;

	/// <summary>
	/// match pos
	/// </summary>
	public int[] matchPos;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GGameLevelAdd5Config> _dic=new LongObjectMap<GGameLevelAdd5Config>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameLevelAdd5Config getG(int abnType,int id)
	{
		// Example: abnType 2 and id 5 give (2<<32)|5 = 8589934597. The uint cast keeps a negative
		// id from sign-extending, so id -1 contributes 0xFFFFFFFF instead of setting all the high
		// bits.
		return _dic.get((long)abnType<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GGameLevelAdd5Config> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GGameLevelAdd5Config> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameLevelAdd5");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys must be the packed long written in decimal, such as 8589934597 for
			// abnType 2 and id 5, not the bare id.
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

		matchCount=stream.readInt();

		{
			int len1=stream.readLen();
			// Keeps the old array when its length matches the stream count; otherwise it allocates
			// a new one, zero-length when the count is 0.
			if(matchPos==null || matchPos.Length!=len1)
				matchPos=new int[len1];
			int[] arr1=matchPos;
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

		stream.writeInt(matchCount);

		if(matchPos!=null)
		{
			int[] arr1=matchPos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			// For a null matchPos, nullObjError is called and no length or elements are written.
			nullObjError("matchPos");
		}

		stream.endWriteObj(_off);
	}
}
