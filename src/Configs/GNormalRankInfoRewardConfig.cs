using System;
using ShineEngine;

/// <summary>
/// normalRankInfoReward表配置
/// </summary>
public class GNormalRankInfoRewardConfig:BaseConfig
{
	/// <summary>
	/// function id
	/// </summary>
	public int functionID;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// rank max
	/// </summary>
	public int rankMax;

	/// <summary>
	/// rank min
	/// </summary>
	public int rankMin;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardID;

	/// <summary>
	/// reward icon
	/// </summary>
	public string rewardIcon;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GNormalRankInfoRewardConfig> _dic=new LongObjectMap<GNormalRankInfoRewardConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GNormalRankInfoRewardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GNormalRankInfoRewardConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gNormalRankInfoReward");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GNormalRankInfoRewardConfig> getGDic()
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

		functionID=stream.readInt();

		id=stream.readInt();

		rankMax=stream.readInt();

		rankMin=stream.readInt();

		rewardID=stream.readInt();

		rewardIcon=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(functionID);

		stream.writeInt(id);

		stream.writeInt(rankMax);

		stream.writeInt(rankMin);

		stream.writeInt(rewardID);

		stream.writeUTF(rewardIcon);

		stream.endWriteObj(_off);
	}
}
