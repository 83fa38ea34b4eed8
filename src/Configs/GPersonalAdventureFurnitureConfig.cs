/*
 * Keeps personalAdventureFurniture rows in a static map keyed by id, which setGDic replaces and
 * addGDic merges into before removing the listed keys. Each row holds two int arrays, levelUpId
 * and preUnlockLevelID, that are serialised as a length followed by their values. The read and
 * write methods must keep the order groupId, id, levelUpId, preUnlockLevelID in step.
 */
using System;
using ShineEngine;

/// <summary>
/// personalAdventureFurniture表配置
/// </summary>
public class GPersonalAdventureFurnitureConfig:BaseConfig
{
	/// <summary>
	/// group id
	/// </summary>
	public int groupId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// level up id
	/// </summary>
	public int[] levelUpId;

	/// <summary>
	/// pre unlock level id
	/// </summary>
	public int[] preUnlockLevelID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GPersonalAdventureFurnitureConfig> _dic=new IntObjectMap<GPersonalAdventureFurnitureConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPersonalAdventureFurnitureConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GPersonalAdventureFurnitureConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GPersonalAdventureFurnitureConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPersonalAdventureFurniture");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Keys are parsed as decimal ints, and a bad key throws and stops the remaining
			// removals.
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

		groupId=stream.readInt();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// Whether the array is reused or reallocated depends only on the length: an array of
			// the same size is overwritten in place.
			if(levelUpId==null || levelUpId.Length!=len1)
				levelUpId=new int[len1];
			int[] arr1=levelUpId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// The same reuse rule applies here; a length of zero yields an empty array, not null.
			if(preUnlockLevelID==null || preUnlockLevelID.Length!=len1)
				preUnlockLevelID=new int[len1];
			int[] arr1=preUnlockLevelID;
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

		stream.writeInt(groupId);

		stream.writeInt(id);

		// levelUpId must be non-null to be written; a null value goes to nullObjError and no
		// length is written for it.
		if(levelUpId!=null)
		{
			int[] arr1=levelUpId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("levelUpId");
		}

		// preUnlockLevelID follows the same null rule and must come after levelUpId so that
		// toReadBytesFull reads the two arrays back in the same order.
		if(preUnlockLevelID!=null)
		{
			int[] arr1=preUnlockLevelID;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("preUnlockLevelID");
		}

		stream.endWriteObj(_off);
	}
}
