using System;
using ShineEngine;

/// <summary>
/// bundle表配置
/// </summary>
public class GBundleConfig:BaseConfig
{
	/// <summary>
	/// coin shop id
	/// </summary>
	public int coinShopId;

	/// <summary>
	/// disc android
	/// </summary>
	public int discAndroid;

	/// <summary>
	/// disc ios
	/// </summary>
	public int discIos;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is real coin
	/// </summary>
	public bool isRealCoin;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBundleConfig> _dic=new IntObjectMap<GBundleConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBundleConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBundleConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBundleConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBundle");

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
	public static IntObjectMap<GBundleConfig> getGDic()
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

		coinShopId=stream.readInt();

		discAndroid=stream.readInt();

		discIos=stream.readInt();

		id=stream.readInt();

		isRealCoin=stream.readBoolean();

		rewardID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(coinShopId);

		stream.writeInt(discAndroid);

		stream.writeInt(discIos);

		stream.writeInt(id);

		stream.writeBoolean(isRealCoin);

		stream.writeInt(rewardID);

		stream.endWriteObj(_off);
	}
}
