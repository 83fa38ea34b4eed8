using System;
using ShineEngine;

/// <summary>
/// activityDotsBoxes表配置
/// </summary>
public class GActivityDotsBoxesConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// streak ratio
	/// </summary>
	public int streakRatio;

	/// <summary>
	/// ticket currency(连胜四叶草换来的连点成线门票的货币)
	/// </summary>
	public int ticketCurrency;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityDotsBoxesConfig> _dic=new IntObjectMap<GActivityDotsBoxesConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityDotsBoxesConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityDotsBoxesConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityDotsBoxesConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityDotsBoxes");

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

		streakRatio=stream.readInt();

		ticketCurrency=stream.readInt();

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

		stream.writeInt(streakRatio);

		stream.writeInt(ticketCurrency);

		stream.endWriteObj(_off);
	}
}
