using System;
using ShineEngine;

/// <summary>
/// activityAddCardConnectNode表配置
/// </summary>
public class GActivityAddCardConnectNodeConfig:BaseConfig
{
	/// <summary>
	/// add card times show
	/// </summary>
	public int addCardTimesShow;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityAddCardConnectNodeConfig> _dic=new IntObjectMap<GActivityAddCardConnectNodeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityAddCardConnectNodeConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityAddCardConnectNodeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityAddCardConnectNodeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityAddCardConnectNode");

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
	public static IntObjectMap<GActivityAddCardConnectNodeConfig> getGDic()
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

		addCardTimesShow=stream.readInt();

		id=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(addCardTimesShow);

		stream.writeInt(id);

		stream.endWriteObj(_off);
	}
}
