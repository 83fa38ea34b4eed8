using System;
using ShineEngine;

/// <summary>
/// activityBlackJack表配置
/// </summary>
public class GActivityBlackJackConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// black jack bundle chip
	/// </summary>
	public int blackJackBundleChip;

	/// <summary>
	/// black jack good id
	/// </summary>
	public int blackJackGoodId;

	/// <summary>
	/// black jack max bet
	/// </summary>
	public int blackJackMaxBet;

	/// <summary>
	/// black jack max bet num
	/// </summary>
	public int blackJackMaxBetNum;

	/// <summary>
	/// black jack max bundle bet
	/// </summary>
	public int blackJackMaxBundleBet;

	/// <summary>
	/// black jack max chip
	/// </summary>
	public int blackJackMaxChip;

	/// <summary>
	/// black jack min bet
	/// </summary>
	public int blackJackMinBet;

	/// <summary>
	/// drawn score
	/// </summary>
	public int drawnScore;

	/// <summary>
	/// lose score
	/// </summary>
	public int loseScore;

	/// <summary>
	/// win score
	/// </summary>
	public int winScore;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityBlackJackConfig> _dic=new IntObjectMap<GActivityBlackJackConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityBlackJackConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityBlackJackConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityBlackJackConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityBlackJack");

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

		blackJackBundleChip=stream.readInt();

		blackJackGoodId=stream.readInt();

		blackJackMaxBet=stream.readInt();

		blackJackMaxBetNum=stream.readInt();

		blackJackMaxBundleBet=stream.readInt();

		blackJackMaxChip=stream.readInt();

		blackJackMinBet=stream.readInt();

		drawnScore=stream.readInt();

		loseScore=stream.readInt();

		winScore=stream.readInt();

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

		stream.writeInt(blackJackBundleChip);

		stream.writeInt(blackJackGoodId);

		stream.writeInt(blackJackMaxBet);

		stream.writeInt(blackJackMaxBetNum);

		stream.writeInt(blackJackMaxBundleBet);

		stream.writeInt(blackJackMaxChip);

		stream.writeInt(blackJackMinBet);

		stream.writeInt(drawnScore);

		stream.writeInt(loseScore);

		stream.writeInt(winScore);

		stream.endWriteObj(_off);
	}
}
