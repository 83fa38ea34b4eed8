using System;
using ShineEngine;

/// <summary>
/// periodicGiftMain表配置
/// </summary>
public class GPeriodicGiftMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// func id
	/// </summary>
	public int funcId;

	/// <summary>
	/// gift time
	/// </summary>
	public int giftTime;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// is open
	/// </summary>
	public bool isOpen;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GPeriodicGiftMainConfig> _dic=new IntObjectMap<GPeriodicGiftMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPeriodicGiftMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GPeriodicGiftMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GPeriodicGiftMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPeriodicGiftMain");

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

		funcId=stream.readInt();

		giftTime=stream.readInt();

		icon=stream.readUTF();

		isOpen=stream.readBoolean();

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

		stream.writeInt(funcId);

		stream.writeInt(giftTime);

		stream.writeUTF(icon);

		stream.writeBoolean(isOpen);

		stream.endWriteObj(_off);
	}
}
