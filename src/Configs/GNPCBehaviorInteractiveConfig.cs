/*
 * Holds one row of the npcBehaviorInteractive table, keyed by id in a static map. setGDic replaces
 * that map, and addGDic merges into it before dropping the keys listed as removed. The read and
 * write methods carry id, buildActionId and the npcIds array in one shared order.
 */
using System;
using ShineEngine;

/// <summary>
/// npcBehaviorInteractive表配置
/// </summary>
public class GNPCBehaviorInteractiveConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// build action id
	/// </summary>
	public int buildActionId;

	/// <summary>
	/// npc ids
	/// </summary>
	public int[] npcIds;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GNPCBehaviorInteractiveConfig> _dic=new IntObjectMap<GNPCBehaviorInteractiveConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNPCBehaviorInteractiveConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GNPCBehaviorInteractiveConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GNPCBehaviorInteractiveConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gnpcBehaviorInteractive");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Keys here are parsed as 32-bit ids; Convert.ToInt32 throws on a string that is not a
			// number in range.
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

		buildActionId=stream.readInt();

		{
			int len1=stream.readLen();
			// The previous array is reused when its length matches the stored length, so the same
			// object is refilled on a later read.
			if(npcIds==null || npcIds.Length!=len1)
				npcIds=new int[len1];
			int[] arr1=npcIds;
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

		stream.writeInt(buildActionId);

		if(npcIds!=null)
		{
			int[] arr1=npcIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			// When npcIds is null, nothing is written for the array and the null is reported
			// instead.
			nullObjError("npcIds");
		}

		stream.endWriteObj(_off);
	}
}
