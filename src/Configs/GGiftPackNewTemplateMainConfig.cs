using System;
using ShineEngine;

/// <summary>
/// giftPackNewTemplateMain表配置
/// </summary>
public class GGiftPackNewTemplateMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// reward icon
	/// </summary>
	public string rewardIcon;

	/// <summary>
	/// use ui
	/// </summary>
	public string useUI;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGiftPackNewTemplateMainConfig> _dic=new IntObjectMap<GGiftPackNewTemplateMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGiftPackNewTemplateMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGiftPackNewTemplateMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGiftPackNewTemplateMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGiftPackNewTemplateMain");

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

		rewardIcon=stream.readUTF();

		useUI=stream.readUTF();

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

		stream.writeUTF(rewardIcon);

		stream.writeUTF(useUI);

		stream.endWriteObj(_off);
	}
}
