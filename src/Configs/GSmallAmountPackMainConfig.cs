using System;
using ShineEngine;

/// <summary>
/// smallAmountPackMain表配置
/// </summary>
public class GSmallAmountPackMainConfig:BaseConfig
{
	/// <summary>
	/// box icon
	/// </summary>
	public string boxIcon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// pack main fuction id
	/// </summary>
	public int packMainFuctionId;

	/// <summary>
	/// sort id
	/// </summary>
	public int sortId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GSmallAmountPackMainConfig> _dic=new IntObjectMap<GSmallAmountPackMainConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GSmallAmountPackMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GSmallAmountPackMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gSmallAmountPackMain");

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
	public static IntObjectMap<GSmallAmountPackMainConfig> getGDic()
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

		boxIcon=stream.readUTF();

		id=stream.readInt();

		packMainFuctionId=stream.readInt();

		sortId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(boxIcon);

		stream.writeInt(id);

		stream.writeInt(packMainFuctionId);

		stream.writeInt(sortId);

		stream.endWriteObj(_off);
	}
}
