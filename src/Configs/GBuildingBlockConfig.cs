/*
 * Holds one row of the buildingBlock table, an id plus a list of room ints, and a static store
 * keyed by id that is exposed whole through getGDic. Reading and writing share one order: id, then
 * rooms as a count followed by that many ints.
 */
using System;
using ShineEngine;

/// <summary>
/// buildingBlock表配置
/// </summary>
public class GBuildingBlockConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// rooms
	/// </summary>
	public int[] rooms;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBuildingBlockConfig> _dic=new IntObjectMap<GBuildingBlockConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildingBlockConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildingBlockConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingBlock");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GBuildingBlockConfig> getGDic()
	{
		// Returns the live store rather than a copy, so changes made through it are seen by later
		// lookups until setGDic replaces it.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// The existing array is reused when its length equals the count read, so rooms is
			// never null after a read, and a count of 0 yields an empty array.
			if(rooms==null || rooms.Length!=len1)
				rooms=new int[len1];
			int[] arr1=rooms;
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

		if(rooms!=null)
		{
			int[] arr1=rooms;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("rooms");
		}

		stream.endWriteObj(_off);
	}
}
