using System;
using ShineEngine;

/// <summary>
/// gfavor type表配置
/// </summary>
public class GFavorTypeConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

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
	private static IntObjectMap<GFavorTypeConfig> _dic=new IntObjectMap<GFavorTypeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFavorTypeConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GFavorTypeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GFavorTypeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFavorType");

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

		stream.writeInt(id);

		stream.writeUTF(desc);

		stream.writeUTF(favorIcon);

		stream.writeUTF(giftIcon);

		stream.writeUTF(giftOpenIcon);

		stream.endWriteObj(_off);
	}
}
