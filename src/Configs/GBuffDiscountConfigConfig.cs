using System;
using ShineEngine;

/// <summary>
/// buffDiscountConfig表配置
/// </summary>
public class GBuffDiscountConfigConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// click tips
	/// </summary>
	public string clickTips;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBuffDiscountConfigConfig> _dic=new IntObjectMap<GBuffDiscountConfigConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuffDiscountConfigConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBuffDiscountConfigConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBuffDiscountConfigConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuffDiscountConfig");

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

		clickTips=stream.readUTF();

		icon=stream.readUTF();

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

		stream.writeUTF(clickTips);

		stream.writeUTF(icon);

		stream.endWriteObj(_off);
	}
}
