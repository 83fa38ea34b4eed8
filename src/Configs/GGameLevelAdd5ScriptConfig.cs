/*
 * Holds one row of the gameLevelAdd5Script table. All rows sit in a static map keyed by abnType in
 * the high 32 bits and id in the low 32 bits. setGDic replaces that map and addGDic merges into it
 * and then drops the listed keys. The serialization methods write and read id, abnType, endStep,
 * passNeedTims and the step_id array in one fixed order.
 */
using System;
using ShineEngine;

/// <summary>
/// gameLevelAdd5Script表配置
/// </summary>
public class GGameLevelAdd5ScriptConfig:BaseConfig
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
	/// end step
	/// </summary>
	public int endStep;

	/// <summary>
	/// pass need tims
	/// </summary>
	public int passNeedTims;

	/// <summary>
	/// step id
	/// </summary>
	public int[] step_id;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GGameLevelAdd5ScriptConfig> _dic=new LongObjectMap<GGameLevelAdd5ScriptConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameLevelAdd5ScriptConfig getG(int abnType,int id)
	{
		// Example: abnType 1 and id 7 give 4294967303. Casting id to uint stops a negative id from
		// overwriting the abnType half of the key.
		return _dic.get((long)abnType<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GGameLevelAdd5ScriptConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GGameLevelAdd5ScriptConfig> dic)
	{
		// Merged entries replace any existing entry with the same packed key. Removals run
		// afterwards, so a key listed for removal is absent even if dic supplied it.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameLevelAdd5Script");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal string must hold the full packed key in decimal, since it is parsed as
			// a long.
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

		endStep=stream.readInt();

		passNeedTims=stream.readInt();

		{
			int len1=stream.readLen();
			// The array is reused only on an exact length match, and a count of 0 gives an empty
			// array rather than null.
			if(step_id==null || step_id.Length!=len1)
				step_id=new int[len1];
			int[] arr1=step_id;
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

		stream.writeInt(endStep);

		stream.writeInt(passNeedTims);

		if(step_id!=null)
		{
			int[] arr1=step_id;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			// A null step_id calls nullObjError, and this branch writes nothing to the stream for
			// the field.
			nullObjError("step_id");
		}

		stream.endWriteObj(_off);
	}
}
