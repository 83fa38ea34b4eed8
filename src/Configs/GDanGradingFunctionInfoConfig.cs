/*
 * Holds one row of the danGradingFunctionInfo table, indexed by a function id and level pair
 * packed into one long key. getG builds that key for lookups, and addGDic expects its removal keys
 * already in packed form. The read and write methods move level, functionId, both condition lists
 * and rewardId in one fixed order.
 */
using System;
using ShineEngine;

/// <summary>
/// danGradingFunctionInfo表配置
/// </summary>
public class GDanGradingFunctionInfoConfig:BaseConfig
{
	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// demotion condition
	/// </summary>
	public int[] demotionCondition;

	/// <summary>
	/// promote condition
	/// </summary>
	public int[] promoteCondition;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GDanGradingFunctionInfoConfig> _dic=new LongObjectMap<GDanGradingFunctionInfoConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDanGradingFunctionInfoConfig getG(int functionId,int level)
	{
		// functionId fills the high 32 bits and level the low 32. For functionId 3 and level 2 the
		// key is 3×4294967296+2 = 12884901890. Casting level to uint stops a negative level from
		// sign-extending over the functionId bits.
		return _dic.get((long)functionId<<32 | (uint)level);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GDanGradingFunctionInfoConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GDanGradingFunctionInfoConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDanGradingFunctionInfo");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are parsed as 64-bit numbers, so each must be the packed value, for
			// example "12884901890" for function 3 at level 2, not the separate ids.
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

		// level comes before functionId in the stream, the reverse of the key's order; the writer
		// and reader must keep this same order.
		level=stream.readInt();

		functionId=stream.readInt();

		{
			int len1=stream.readLen();
			// An array of matching length is reused and overwritten in place; otherwise a new one
			// is allocated.
			if(demotionCondition==null || demotionCondition.Length!=len1)
				demotionCondition=new int[len1];
			int[] arr1=demotionCondition;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(promoteCondition==null || promoteCondition.Length!=len1)
				promoteCondition=new int[len1];
			int[] arr1=promoteCondition;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		rewardId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(level);

		stream.writeInt(functionId);

		// Each condition list is written as a length and then its ints. A null list writes nothing
		// and calls nullObjError.
		if(demotionCondition!=null)
		{
			int[] arr1=demotionCondition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("demotionCondition");
		}

		if(promoteCondition!=null)
		{
			int[] arr1=promoteCondition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("promoteCondition");
		}

		stream.writeInt(rewardId);

		stream.endWriteObj(_off);
	}
}
