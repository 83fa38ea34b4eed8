using System;
using ShineEngine;

/// <summary>
/// gashaponInfo表配置
/// </summary>
public class GGashaponInfoConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// hard reward
	/// </summary>
	public int hardReward;

	/// <summary>
	/// normal reward
	/// </summary>
	public int normalReward;

	/// <summary>
	/// shop currency type
	/// </summary>
	public int shopCurrencyType;

	/// <summary>
	/// super hard reward
	/// </summary>
	public int superHardReward;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGashaponInfoConfig> _dic=new IntObjectMap<GGashaponInfoConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGashaponInfoConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGashaponInfoConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGashaponInfoConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGashaponInfo");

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

		hardReward=stream.readInt();

		normalReward=stream.readInt();

		shopCurrencyType=stream.readInt();

		superHardReward=stream.readInt();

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

		stream.writeInt(hardReward);

		stream.writeInt(normalReward);

		stream.writeInt(shopCurrencyType);

		stream.writeInt(superHardReward);

		stream.endWriteObj(_off);
	}
}
