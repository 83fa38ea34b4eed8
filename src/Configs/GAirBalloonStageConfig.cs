/*
 * Holds one row of the airBalloonStage table in a static map under a 64-bit key that combines
 * functionId and id, so the same id can appear under different function ids. Rows are streamed as
 * id, functionId, stageRewards (a length, then its values) and totalStep, in the same order on
 * write and read.
 */
using System;
using ShineEngine;

/// <summary>
/// airBalloonStage表配置
/// </summary>
public class GAirBalloonStageConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// stage rewards
	/// </summary>
	public int[] stageRewards;

	/// <summary>
	/// total step
	/// </summary>
	public int totalStep;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GAirBalloonStageConfig> _dic=new LongObjectMap<GAirBalloonStageConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GAirBalloonStageConfig getG(int functionId,int id)
	{
		// functionId fills the high 32 bits and id the low 32: functionId 3 with id 7 gives 3<<32
		// | 7 = 12884901895. The (uint) cast stops a negative id from sign-extending, so id -1
		// becomes 4294967295 rather than setting all 64 bits.
		return _dic.get((long)functionId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GAirBalloonStageConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GAirBalloonStageConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gAirBalloonStage");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys must be the combined 64-bit value written in decimal, such as
			// 12884901895 for functionId 3 and id 7, not the plain id.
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

		functionId=stream.readInt();

		{
			int len1=stream.readLen();
			// Reuses the existing array when its length matches; otherwise it allocates one with
			// len1 elements, which is empty when len1 is zero.
			if(stageRewards==null || stageRewards.Length!=len1)
				stageRewards=new int[len1];
			int[] arr1=stageRewards;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		totalStep=stream.readInt();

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

		stream.writeInt(functionId);

		if(stageRewards!=null)
		{
			int[] arr1=stageRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("stageRewards");
		}

		stream.writeInt(totalStep);

		stream.endWriteObj(_off);
	}
}
