/*
 * Holds one row of the gameLevelDynamic3Dynamic table and keeps every loaded row in a static map
 * whose long key packs abnType above id. setGDic swaps in a whole map. addGDic merges another map
 * into the current one and then drops keys the config layer lists for removal. getG looks a row
 * up, and the two stream methods serialize the fields in one shared order.
 */
using System;
using ShineEngine;

/// <summary>
/// gameLevelDynamic3Dynamic表配置
/// </summary>
public class GGameLevelDynamic3DynamicConfig:BaseConfig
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
	/// dynamic order
	/// </summary>
	public int[] dynamicOrder;

	/// <summary>
	/// fail condition
	/// </summary>
	public int failCondition;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GGameLevelDynamic3DynamicConfig> _dic=new LongObjectMap<GGameLevelDynamic3DynamicConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameLevelDynamic3DynamicConfig getG(int abnType,int id)
	{
		return _dic.get((long)abnType<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GGameLevelDynamic3DynamicConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GGameLevelDynamic3DynamicConfig> dic)
	{
		_dic.putAll(dic);

		// Removal runs after the merge, so a key present in both the new map and this list ends up
		// absent. Each string must be the packed long key in decimal, or Convert.ToInt64 throws.
		string[] keys=BaseC.config.getRemoveKeyArr("gGameLevelDynamic3Dynamic");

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
			int len1=stream.readLen();
			if(dynamicOrder==null || dynamicOrder.Length!=len1)
				dynamicOrder=new int[len1];
			int[] arr1=dynamicOrder;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		failCondition=stream.readInt();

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

		// A null dynamicOrder is passed to nullObjError instead of being written.
		if(dynamicOrder!=null)
		{
			int[] arr1=dynamicOrder;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("dynamicOrder");
		}

		stream.writeInt(failCondition);

		stream.endWriteObj(_off);
	}
}
