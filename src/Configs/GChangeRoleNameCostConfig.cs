/*
 * One row mapping an int id to a 64-bit cost, kept in a static map that getG reads; setGDic
 * replaces the map and addGDic merges rows, then strips the ids listed for "gChangeRoleNameCost".
 */
using System;
using ShineEngine;

/// <summary>
/// changeRoleNameCost表配置
/// </summary>
public class GChangeRoleNameCostConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// cost
	/// </summary>
	public long cost;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GChangeRoleNameCostConfig> _dic=new IntObjectMap<GChangeRoleNameCostConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GChangeRoleNameCostConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GChangeRoleNameCostConfig> dic)
	{
		// The caller's map object itself becomes the store, so later changes made through either
		// reference are shared.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GChangeRoleNameCostConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gChangeRoleNameCost");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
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

		// cost is read and written as a long, so both sides must use readLong and writeLong or the
		// object's byte layout no longer lines up.
		cost=stream.readLong();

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

		stream.writeLong(cost);

		stream.endWriteObj(_off);
	}
}
