using System;
using ShineEngine;

/// <summary>
/// rmbShop表配置
/// </summary>
public class GRmbShopConfig:BaseConfig
{
	/// <summary>
	/// android code
	/// </summary>
	public string androidCode;

	/// <summary>
	/// android price
	/// </summary>
	public float androidPrice;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// ios code
	/// </summary>
	public string iosCode;

	/// <summary>
	/// ios price
	/// </summary>
	public float iosPrice;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardID;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GRmbShopConfig> _dic=new IntObjectMap<GRmbShopConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GRmbShopConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GRmbShopConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GRmbShopConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gRmbShop");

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
	public static IntObjectMap<GRmbShopConfig> getGDic()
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

		androidCode=stream.readUTF();

		androidPrice=stream.readFloat();

		id=stream.readInt();

		iosCode=stream.readUTF();

		iosPrice=stream.readFloat();

		rewardID=stream.readInt();

		type=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(androidCode);

		stream.writeFloat(androidPrice);

		stream.writeInt(id);

		stream.writeUTF(iosCode);

		stream.writeFloat(iosPrice);

		stream.writeInt(rewardID);

		stream.writeInt(type);

		stream.endWriteObj(_off);
	}
}
