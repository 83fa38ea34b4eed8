using System;
using ShineEngine;

/// <summary>
/// achievement表配置
/// </summary>
public class AchievementConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardID;

	/// <summary>
	/// task id
	/// </summary>
	public int taskID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<AchievementConfig> _dic=new IntObjectMap<AchievementConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static AchievementConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<AchievementConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<AchievementConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("achievement");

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
	public static IntObjectMap<AchievementConfig> getDic()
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

		id=stream.readInt();

		rewardID=stream.readInt();

		taskID=stream.readInt();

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

		stream.writeInt(rewardID);

		stream.writeInt(taskID);

		stream.endWriteObj(_off);
	}
}
