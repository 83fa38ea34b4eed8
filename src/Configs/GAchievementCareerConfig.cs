using System;
using ShineEngine;

/// <summary>
/// achievementCareer表配置
/// </summary>
public class GAchievementCareerConfig:BaseConfig
{
	/// <summary>
	/// explain
	/// </summary>
	public string explain;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GAchievementCareerConfig> _dic=new IntObjectMap<GAchievementCareerConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GAchievementCareerConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GAchievementCareerConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GAchievementCareerConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gAchievementCareer");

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
	public static IntObjectMap<GAchievementCareerConfig> getGDic()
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

		explain=stream.readUTF();

		icon=stream.readUTF();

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

		stream.writeUTF(explain);

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.endWriteObj(_off);
	}
}
