using System;
using ShineEngine;

/// <summary>
/// currency表配置
/// </summary>
public class CurrencyConfig:BaseConfig
{
	/// <summary>
	/// 金币
	/// </summary>
	public const int Coin=1;

	/// <summary>
	/// bind item id
	/// </summary>
	public int bindItemID;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// need add record
	/// </summary>
	public bool needAddRecord;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<CurrencyConfig> _dic=new IntObjectMap<CurrencyConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static CurrencyConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<CurrencyConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<CurrencyConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("currency");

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
	public static IntObjectMap<CurrencyConfig> getDic()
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

		bindItemID=stream.readInt();

		icon=stream.readUTF();

		id=stream.readInt();

		needAddRecord=stream.readBoolean();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(bindItemID);

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.writeBoolean(needAddRecord);

		stream.endWriteObj(_off);
	}
}
