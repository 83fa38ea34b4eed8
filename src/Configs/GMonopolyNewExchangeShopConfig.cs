using System;
using ShineEngine;

/// <summary>
/// monopolyNewExchangeShop表配置
/// </summary>
public class GMonopolyNewExchangeShopConfig:BaseConfig
{
	/// <summary>
	/// buy limit
	/// </summary>
	public int buyLimit;

	/// <summary>
	/// coin shop id
	/// </summary>
	public int coinShopId;

	/// <summary>
	/// func id
	/// </summary>
	public int funcId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// stage
	/// </summary>
	public int stage;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GMonopolyNewExchangeShopConfig> _dic=new LongObjectMap<GMonopolyNewExchangeShopConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMonopolyNewExchangeShopConfig getG(int funcId,int id)
	{
		return _dic.get((long)funcId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GMonopolyNewExchangeShopConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GMonopolyNewExchangeShopConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMonopolyNewExchangeShop");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GMonopolyNewExchangeShopConfig> getGDic()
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

		buyLimit=stream.readInt();

		coinShopId=stream.readInt();

		funcId=stream.readInt();

		id=stream.readInt();

		stage=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(buyLimit);

		stream.writeInt(coinShopId);

		stream.writeInt(funcId);

		stream.writeInt(id);

		stream.writeInt(stage);

		stream.endWriteObj(_off);
	}
}
