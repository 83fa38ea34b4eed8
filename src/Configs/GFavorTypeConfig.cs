using System;
using ShineEngine;

/// <summary>
/// favorType表配置
/// </summary>
public class GFavorTypeConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public string id;

	/// <summary>
	/// desc
	/// </summary>
	public string desc;

	/// <summary>
	/// favor icon
	/// </summary>
	public string favorIcon;

	/// <summary>
	/// gift icon
	/// </summary>
	public string giftIcon;

	/// <summary>
	/// gift open icon
	/// </summary>
	public string giftOpenIcon;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static SMap<string,GFavorTypeConfig> _dic=new SMap<string,GFavorTypeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFavorTypeConfig getG(string id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(SMap<string,GFavorTypeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(SMap<string,GFavorTypeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFavorType");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(keys[i]);
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readUTF();

		desc=stream.readUTF();

		favorIcon=stream.readUTF();

		giftIcon=stream.readUTF();

		giftOpenIcon=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(id);

		stream.writeUTF(desc);

		stream.writeUTF(favorIcon);

		stream.writeUTF(giftIcon);

		stream.writeUTF(giftOpenIcon);

		stream.endWriteObj(_off);
	}
}
