/*
 * Describes one battle pass reward by a type and an index, and implements the BaseData hooks for
 * it. Both byte formats write rewardType and then index as two ints. The full format adds the
 * startWriteObj/endWriteObj frame around them. Copy and shadow copy give the same result because
 * both fields are plain ints.
 */
using ShineEngine;

/// <summary>
/// 战令奖励数据
/// </summary>
public class BattlePassNewRewardData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6419;

	/// <summary>
	/// rewardType的值(普通、银、金同BattlePassRewardType,特殊宝箱在后)
	/// </summary>
	public const int Reward_Normal=0;
	/// <summary>
	/// Silver and Gold have the same values as BattlePassNewData.VipLevel1 and VipLevel2, so a vip
	/// level can be used directly as a reward type.
	/// </summary>
	public const int Reward_Silver=1;
	public const int Reward_Gold=2;
	/// <summary>
	/// The special box type comes right after the three ranked types, at 3.
	/// </summary>
	public const int Reward_Special=3;

	/// <summary>
	/// 奖励类型(战令权限来区分)
	/// </summary>
	public int rewardType;

	/// <summary>
	/// 奖励索引(type0:phase阶段id type1,2:区分普通还是vip6740id)
	/// </summary>
	public int index;

	/// <summary>
	/// Sets the inherited _dataID to 6419 for this class.
	/// </summary>
	public BattlePassNewRewardData():base()
	{
		_dataID=BattlePassNewRewardData.dataID;
	}

	public override string getDataClassName()
	{
		return "BattlePassNewRewardData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Both ints are read inside the object frame, in the same order as toWriteBytesFull.
		int _off1=stream.startReadObj();

		rewardType=stream.readInt();
		
		index=stream.readInt();

		stream.endReadObj(_off1);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();

		stream.writeInt(rewardType);
		
		stream.writeInt(index);

		stream.endWriteObj(_off1);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		rewardType=stream.readInt();
		
		index=stream.readInt();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(rewardType);
		
		stream.writeInt(index);
	}

	/// <summary>
	/// 复制数据(前提保证是同类型目标才进行复制)(shadowCopy,dataEquals,copy通一个模式)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BattlePassNewRewardData))
			return;

		BattlePassNewRewardData mData=(BattlePassNewRewardData)data;
		
		rewardType=mData.rewardType;
		index=mData.index;
	}

	/// <summary>
	/// 复制数据(前提保证是同类型目标才进行复制)(shadowCopy,dataEquals,copy通一个模式)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// There are no nested objects, so this deep copy assigns the same fields as toShadowCopy.
		if(!(data is BattlePassNewRewardData))
			return;

		BattlePassNewRewardData mData=(BattlePassNewRewardData)data;
		
		rewardType=mData.rewardType;
		
		index=mData.index;
	}

	/// <summary>
	/// 是否数据相等(shadowCopy,dataEquals,copy通一个模式)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check: passing data of another type throws InvalidCastException.
		BattlePassNewRewardData mData=(BattlePassNewRewardData)data;

		if(rewardType!=mData.rewardType)
			return false;
		
		if(index!=mData.index)
			return false;
		
		return true;
	}

	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("rewardType");
		writer.sb.Append(':');
		writer.sb.Append(rewardType);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
	}

	/// <summary>
	/// After release both fields are 0, which makes rewardType equal to Reward_Normal.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		rewardType=0;
		
		index=0;
	}
}
