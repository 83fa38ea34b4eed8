using System;
using ShineEngine;

/// <summary>
/// streakRewardType表配置
/// </summary>
public class GStreakRewardTypeConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// icon bg
	/// </summary>
	public string iconBg;

	/// <summary>
	/// score
	/// </summary>
	public int score;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GStreakRewardTypeConfig> _dic=new IntObjectMap<GStreakRewardTypeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GStreakRewardTypeConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GStreakRewardTypeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GStreakRewardTypeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gStreakRewardType");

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

		icon=stream.readUTF();

		iconBg=stream.readUTF();

		score=stream.readInt();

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

		stream.writeUTF(icon);

		stream.writeUTF(iconBg);

		stream.writeInt(score);

		stream.endWriteObj(_off);
	}
}
