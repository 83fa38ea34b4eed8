using System;
using ShineEngine;

/// <summary>
/// mapLevelCost表配置
/// </summary>
public class GMapLevelCostConfig:BaseConfig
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
	/// base cost
	/// </summary>
	public int baseCost;

	/// <summary>
	/// cost interval
	/// </summary>
	public int costInterval;

	/// <summary>
	/// cost threshold
	/// </summary>
	public int costThreshold;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GMapLevelCostConfig> _dic=new LongObjectMap<GMapLevelCostConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMapLevelCostConfig getG(int abnType,int id)
	{
		return _dic.get((long)abnType<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GMapLevelCostConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GMapLevelCostConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMapLevelCost");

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

		baseCost=stream.readInt();

		costInterval=stream.readInt();

		costThreshold=stream.readInt();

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

		stream.writeInt(baseCost);

		stream.writeInt(costInterval);

		stream.writeInt(costThreshold);

		stream.endWriteObj(_off);
	}
}
