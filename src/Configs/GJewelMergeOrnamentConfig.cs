/*
 * Holds jewelMergeOrnament rows in a static map keyed by function id and ornament id together,
 * packed into one 64-bit key. getG packs the pair the same way, so the same id can repeat under
 * different functions. addGDic merges rows and then removes keys read as whole 64-bit numbers. A
 * row is serialised as function id, id, needed jewel ids, next id, prefab path and DIntData
 * rewards, in matching read and write order.
 */
using System;
using ShineEngine;

/// <summary>
/// jewelMergeOrnament表配置
/// </summary>
public class GJewelMergeOrnamentConfig:BaseConfig
{
	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// need jewels
	/// </summary>
	public int[] needJewels;

	/// <summary>
	/// next id
	/// </summary>
	public int nextId;

	/// <summary>
	/// prefab path
	/// </summary>
	public string prefabPath;

	/// <summary>
	/// reward level layered id
	/// </summary>
	public DIntData[] rewardLevelLayeredId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GJewelMergeOrnamentConfig> _dic=new LongObjectMap<GJewelMergeOrnamentConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GJewelMergeOrnamentConfig getG(int functionId,int id)
	{
		// functionId fills the high 32 bits and id the low 32, and the uint cast keeps a negative
		// id out of the high bits. For example, functionId 3 and id 7 give 12884901895.
		return _dic.get((long)functionId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GJewelMergeOrnamentConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GJewelMergeOrnamentConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gJewelMergeOrnament");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys go through ToInt64, so each one must already be the packed value, not
			// two separate ids.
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

		functionId=stream.readInt();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(needJewels==null || needJewels.Length!=len1)
				needJewels=new int[len1];
			int[] arr1=needJewels;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		nextId=stream.readInt();

		prefabPath=stream.readUTF();

		{
			int len1=stream.readLen();
			// The array is reused only when its length matches, and each element is replaced with
			// a freshly read DIntData.
			if(rewardLevelLayeredId==null || rewardLevelLayeredId.Length!=len1)
				rewardLevelLayeredId=new DIntData[len1];
			DIntData[] arr1=rewardLevelLayeredId;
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

		stream.writeInt(functionId);

		stream.writeInt(id);

		if(needJewels!=null)
		{
			int[] arr1=needJewels;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("needJewels");
		}

		stream.writeInt(nextId);

		stream.writeUTF(prefabPath);

		// The full length is written first. A null element is then reported by name and skipped.
		if(rewardLevelLayeredId!=null)
		{
			DIntData[] arr1=rewardLevelLayeredId;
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
					nullObjError("rewardLevelLayeredId");
				}
			}
		}
		else
		{
			nullObjError("rewardLevelLayeredId");
		}

		stream.endWriteObj(_off);
	}
}
