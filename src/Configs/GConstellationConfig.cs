using System;
using ShineEngine;

/// <summary>
/// constellation表配置
/// </summary>
public class GConstellationConfig:BaseConfig
{
	/// <summary>
	/// date interval
	/// </summary>
	public string dateInterval;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// icon small
	/// </summary>
	public string icon_small;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GConstellationConfig> _dic=new IntObjectMap<GConstellationConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GConstellationConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GConstellationConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GConstellationConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gConstellation");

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
	public static IntObjectMap<GConstellationConfig> getGDic()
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

		dateInterval=stream.readUTF();

		icon=stream.readUTF();

		icon_small=stream.readUTF();

		id=stream.readInt();

		name=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(dateInterval);

		stream.writeUTF(icon);

		stream.writeUTF(icon_small);

		stream.writeInt(id);

		stream.writeUTF(name);

		stream.endWriteObj(_off);
	}
}
