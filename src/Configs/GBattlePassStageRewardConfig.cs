using System;
using ShineEngine;

/// <summary>
/// battlePassStageReward表配置
/// </summary>
public class GBattlePassStageRewardConfig:BaseConfig
{
	/// <summary>
	/// battle pass reward
	/// </summary>
	public int battlePassReward;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// normal reward
	/// </summary>
	public int normalReward;

	/// <summary>
	/// stage id
	/// </summary>
	public int stageId;

	/// <summary>
	/// star max num
	/// </summary>
	public int starMaxNum;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBattlePassStageRewardConfig> _dic=new IntObjectMap<GBattlePassStageRewardConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBattlePassStageRewardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBattlePassStageRewardConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBattlePassStageReward");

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
	public static IntObjectMap<GBattlePassStageRewardConfig> getGDic()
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

		battlePassReward=stream.readInt();

		id=stream.readInt();

		normalReward=stream.readInt();

		stageId=stream.readInt();

		starMaxNum=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(battlePassReward);

		stream.writeInt(id);

		stream.writeInt(normalReward);

		stream.writeInt(stageId);

		stream.writeInt(starMaxNum);

		stream.endWriteObj(_off);
	}
}
