using System;
using ShineEngine;

/// <summary>
/// exchange表配置
/// </summary>
public class ExchangeConfig:BaseConfig
{
	/// <summary>
	/// cost id
	/// </summary>
	public int costID;

	/// <summary>
	/// group id
	/// </summary>
	public int groupID;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// rewar id
	/// </summary>
	public int rewarID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<ExchangeConfig> _dic=new IntObjectMap<ExchangeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static ExchangeConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<ExchangeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<ExchangeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("exchange");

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
	public static IntObjectMap<ExchangeConfig> getDic()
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

		costID=stream.readInt();

		groupID=stream.readInt();

		id=stream.readInt();

		rewarID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(costID);

		stream.writeInt(groupID);

		stream.writeInt(id);

		stream.writeInt(rewarID);

		stream.endWriteObj(_off);
	}
}
