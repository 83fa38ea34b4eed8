using System;
using ShineEngine;

/// <summary>
/// debrisExchangeShop表配置
/// </summary>
public class GDebrisExchangeShopConfig:BaseConfig
{
	/// <summary>
	/// buy need debris
	/// </summary>
	public int buyNeedDebris;

	/// <summary>
	/// frag not enough
	/// </summary>
	public string fragNotEnough;

	/// <summary>
	/// fun id
	/// </summary>
	public int funId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item
	/// </summary>
	public DIntData item;

	/// <summary>
	/// limit times
	/// </summary>
	public int limitTimes;

	/// <summary>
	/// shop unlock
	/// </summary>
	public string shopUnlock;

	/// <summary>
	/// unlock conditions
	/// </summary>
	public string unlockConditions;

	/// <summary>
	/// unlock need debris
	/// </summary>
	public int unlockNeedDebris;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDebrisExchangeShopConfig> _dic=new IntObjectMap<GDebrisExchangeShopConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDebrisExchangeShopConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDebrisExchangeShopConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDebrisExchangeShopConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDebrisExchangeShop");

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
	public static IntObjectMap<GDebrisExchangeShopConfig> getGDic()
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

		buyNeedDebris=stream.readInt();

		fragNotEnough=stream.readUTF();

		funId=stream.readInt();

		id=stream.readInt();

		item=new DIntData();
		item.readBytesFull(stream);

		limitTimes=stream.readInt();

		shopUnlock=stream.readUTF();

		unlockConditions=stream.readUTF();

		unlockNeedDebris=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(buyNeedDebris);

		stream.writeUTF(fragNotEnough);

		stream.writeInt(funId);

		stream.writeInt(id);

		if(item!=null)
		{
			item.writeBytesFull(stream);
		}
		else
		{
			nullObjError("item");
		}

		stream.writeInt(limitTimes);

		stream.writeUTF(shopUnlock);

		stream.writeUTF(unlockConditions);

		stream.writeInt(unlockNeedDebris);

		stream.endWriteObj(_off);
	}
}
