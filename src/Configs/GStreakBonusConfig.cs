using System;
using ShineEngine;

/// <summary>
/// streakBonus表配置
/// </summary>
public class GStreakBonusConfig:BaseConfig
{
	/// <summary>
	/// correction
	/// </summary>
	public int correction;

	/// <summary>
	/// fail times
	/// </summary>
	public int failTimes;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// reward num
	/// </summary>
	public int rewardNum;

	/// <summary>
	/// reward type
	/// </summary>
	public int rewardType;

	/// <summary>
	/// streak
	/// </summary>
	public int streak;

	/// <summary>
	/// streak limited
	/// </summary>
	public int streakLimited;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GStreakBonusConfig> _dic=new IntObjectMap<GStreakBonusConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GStreakBonusConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GStreakBonusConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GStreakBonusConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gStreakBonus");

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

		correction=stream.readInt();

		failTimes=stream.readInt();

		id=stream.readInt();

		rewardNum=stream.readInt();

		rewardType=stream.readInt();

		streak=stream.readInt();

		streakLimited=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(correction);

		stream.writeInt(failTimes);

		stream.writeInt(id);

		stream.writeInt(rewardNum);

		stream.writeInt(rewardType);

		stream.writeInt(streak);

		stream.writeInt(streakLimited);

		stream.endWriteObj(_off);
	}
}
