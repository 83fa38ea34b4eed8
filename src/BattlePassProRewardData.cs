/*
 * Identifies one reward by a type code and an index. With no collections, every override is a
 * direct field-by-field pass. Both stream formats write rewardType and then index as ints, and the
 * full format adds the startWriteObj/endWriteObj bracket, so readers must use the matching method.
 * Shallow and deep copy do the same thing because both fields are ints.
 */
using ShineEngine;

public class BattlePassProRewardData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID = 6434;

	/// <summary>
	/// 奖励类型0普通1专属2循环奖励
	/// </summary>
	public int rewardType;

	/// <summary>
	/// 奖励索引
	/// </summary>
	public int index;
	public BattlePassProRewardData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BattlePassProRewardData";
	}

	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _startPos=stream.startReadObj();

		// Order must match the writers: rewardType first, then index.
		rewardType=stream.readInt();
		
		
		index=stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();

		stream.writeInt(rewardType);
		
		
		stream.writeInt(index);
		
		stream.endWriteObj(_startPos);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		rewardType=stream.readInt();
		
		
		index=stream.readInt();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(rewardType);
		
		
		stream.writeInt(index);
	}

	/** 复制(潜拷贝)(会被修改的部分new新的) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BattlePassProRewardData))
			return;
		
		BattlePassProRewardData mData=(BattlePassProRewardData)data;
		
		rewardType=mData.rewardType;
		
		index=mData.index;
	}

	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is BattlePassProRewardData))
			return;
		
		BattlePassProRewardData mData=(BattlePassProRewardData)data;
		
		rewardType=mData.rewardType;
		
		index=mData.index;
	}

	/** 是否数据相等(参考用) */
	protected override bool toDataEquals(BaseData data)
	{
		BattlePassProRewardData mData=(BattlePassProRewardData)data;
		
		if(rewardType!=mData.rewardType)
			return false;
		
		if(index!=mData.index)
			return false;
		
		return true;
	}

	/** 写入数据字符串 */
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
	/// Nothing to allocate; both int fields already default to 0.
	/// </summary>
	public override void initDefault()
	{

	}

	/** 回收 */
	protected override void toRelease(DataPool pool)
	{

		// Zeroes both fields so a reused object starts like a new one.
		rewardType=0;
		index=0;
	}
}
