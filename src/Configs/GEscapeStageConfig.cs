/*
 * Holds one escapeStage table row, stored in a static map under a 64-bit key made from functionId
 * and id, and getG fetches it with the same packing. setGDic replaces the map, while addGDic
 * merges into it and then drops the keys listed for gEscapeStage. The read and write methods walk
 * the fields in the same order, so a serialized row reads back into identical values.
 */
using System;
using ShineEngine;

/// <summary>
/// escapeStage表配置
/// </summary>
public class GEscapeStageConfig:BaseConfig
{
	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// battle bg
	/// </summary>
	public int battleBg;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// level random remove robot num
	/// </summary>
	public DIntData[] levelRandomRemoveRobotNum;

	/// <summary>
	/// random remove robot num
	/// </summary>
	public DIntData randomRemoveRobotNum;

	/// <summary>
	/// reward group id
	/// </summary>
	public int rewardGroupId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GEscapeStageConfig> _dic=new LongObjectMap<GEscapeStageConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GEscapeStageConfig getG(int functionId,int id)
	{
		// functionId goes in the high half and id is zero-extended into the low half; functionId 1
		// and id 2 give 4294967298.
		return _dic.get((long)functionId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GEscapeStageConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GEscapeStageConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gEscapeStage");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal string must hold the combined 64-bit key, because it is parsed directly
			// with Convert.ToInt64.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GEscapeStageConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		functionId=stream.readInt();

		battleBg=stream.readInt();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// The outer array is kept when its length matches, but every element is replaced by a
			// fresh DIntData read from the stream.
			if(levelRandomRemoveRobotNum==null || levelRandomRemoveRobotNum.Length!=len1)
				levelRandomRemoveRobotNum=new DIntData[len1];
			DIntData[] arr1=levelRandomRemoveRobotNum;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		randomRemoveRobotNum=new DIntData();
		randomRemoveRobotNum.readBytesFull(stream);

		rewardGroupId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(functionId);

		stream.writeInt(battleBg);

		stream.writeInt(id);

		if(levelRandomRemoveRobotNum!=null)
		{
			DIntData[] arr1=levelRandomRemoveRobotNum;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				// Each element is checked on its own; a null element is reported under the array's
				// field name, with no index.
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("levelRandomRemoveRobotNum");
				}
			}
		}
		else
		{
			nullObjError("levelRandomRemoveRobotNum");
		}

		if(randomRemoveRobotNum!=null)
		{
			randomRemoveRobotNum.writeBytesFull(stream);
		}
		else
		{
			nullObjError("randomRemoveRobotNum");
		}

		stream.writeInt(rewardGroupId);

		stream.endWriteObj(_off);
	}
}
