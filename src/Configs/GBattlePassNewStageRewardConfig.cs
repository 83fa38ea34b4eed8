using System;
using ShineEngine;

/// <summary>
/// battlePassNewStageReward表配置
/// </summary>
public class GBattlePassNewStageRewardConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// normal open pack icon
	/// </summary>
	public string normalOpenPackIcon;

	/// <summary>
	/// normal pack icon
	/// </summary>
	public string normalPackIcon;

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
	/// vip1 reward
	/// </summary>
	public int vip1Reward;

	/// <summary>
	/// vip2 reward
	/// </summary>
	public int vip2Reward;

	/// <summary>
	/// vip open pack icon
	/// </summary>
	public string vipOpenPackIcon;

	/// <summary>
	/// vip pack icon
	/// </summary>
	public string vipPackIcon;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBattlePassNewStageRewardConfig> _dic=new IntObjectMap<GBattlePassNewStageRewardConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBattlePassNewStageRewardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBattlePassNewStageRewardConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBattlePassNewStageReward");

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
	public static IntObjectMap<GBattlePassNewStageRewardConfig> getGDic()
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

		normalOpenPackIcon=stream.readUTF();

		normalPackIcon=stream.readUTF();

		normalReward=stream.readInt();

		stageId=stream.readInt();

		starMaxNum=stream.readInt();

		vip1Reward=stream.readInt();

		vip2Reward=stream.readInt();

		vipOpenPackIcon=stream.readUTF();

		vipPackIcon=stream.readUTF();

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

		stream.writeUTF(normalOpenPackIcon);

		stream.writeUTF(normalPackIcon);

		stream.writeInt(normalReward);

		stream.writeInt(stageId);

		stream.writeInt(starMaxNum);

		stream.writeInt(vip1Reward);

		stream.writeInt(vip2Reward);

		stream.writeUTF(vipOpenPackIcon);

		stream.writeUTF(vipPackIcon);

		stream.endWriteObj(_off);
	}
}
