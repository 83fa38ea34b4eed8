/*
 * Holds one row of the friend-moments table and a static map of all rows keyed by int id. The
 * stream order is conditions first, then id, then npcID, and reading and writing must keep that
 * order. setGDic replaces the map, and addGDic merges into it and then removes the keys listed for
 * this table.
 */
using System;
using ShineEngine;

/// <summary>
/// friendMoments表配置
/// </summary>
public class GFriendMomentsConfig:BaseConfig
{
	/// <summary>
	/// conditions
	/// </summary>
	public int[] conditions;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// npc id
	/// </summary>
	public int npcID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GFriendMomentsConfig> _dic=new IntObjectMap<GFriendMomentsConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFriendMomentsConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GFriendMomentsConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GFriendMomentsConfig> dic)
	{
		// Rows in dic replace existing rows with the same id, and the listed removals are applied
		// afterwards.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFriendMoments");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// A key that cannot be parsed as an int makes Convert.ToInt32 throw.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GFriendMomentsConfig> getGDic()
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

		{
			// conditions comes before id in the stream, so these fields are read in a different
			// order from how they are declared.
			int len1=stream.readLen();
			if(conditions==null || conditions.Length!=len1)
				conditions=new int[len1];
			int[] arr1=conditions;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		npcID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// For a null conditions array, nullObjError is called instead of writing a length, and no
		// elements are written.
		if(conditions!=null)
		{
			int[] arr1=conditions;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("conditions");
		}

		stream.writeInt(id);

		stream.writeInt(npcID);

		stream.endWriteObj(_off);
	}
}
