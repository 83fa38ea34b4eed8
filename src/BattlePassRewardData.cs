/*
 * BattlePassRewardData is a pair of ints, rewardType and index, that picks one reward. They are
 * serialized in that order by both the full form, which is wrapped in an object frame, and the
 * simple form, which has no frame. Both fields are value types, so deep and shallow copy do the
 * same work.
 */
using ShineEngine;

/// <summary>
/// 通行证奖励数据
/// </summary>
public class BattlePassRewardData:BaseData
{
	/// <summary>
	/// 序号
	/// </summary>
	public const int dataID=6343;
	/// <summary>
	/// 种类(0->奖杯 1->金币)
	/// </summary>
	public int rewardType;
	/// <summary>
	/// 对应的种类的下标
	/// </summary>
	public int index;
	
	public BattlePassRewardData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "BattlePassRewardData";
	}
	
	/// <summary>
	/// Reads rewardType then index. The offset from startReadObj must be passed back to endReadObj.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		rewardType=stream.readInt();
		
		index=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(rewardType);
		
		stream.writeInt(index);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		rewardType=stream.readInt();
		
		index=stream.readInt();
	}
	
	/// <summary>
	/// Same order as the full writer but without the object frame, so it pairs only with
	/// toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(rewardType);
		
		stream.writeInt(index);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BattlePassRewardData))
			return;
		
		BattlePassRewardData mData=(BattlePassRewardData)data;
		
		rewardType=mData.rewardType;
		
		index=mData.index;
	}
	
	/// <summary>
	/// Matches toShadowCopy, since there are no references to duplicate. A source of another type
	/// changes nothing.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BattlePassRewardData))
			return;
		
		BattlePassRewardData mData=(BattlePassRewardData)data;
		
		rewardType=mData.rewardType;
		
		index=mData.index;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so an argument of another type throws InvalidCastException.
		BattlePassRewardData mData=(BattlePassRewardData)data;
		
		if(rewardType!=mData.rewardType)
			return false;
		
		if(index!=mData.index)
			return false;
		
		return true;
	}
	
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
	/// Nothing to allocate. Both fields already default to zero.
	/// </summary>
	public override void initDefault()
	{
	}
	
	protected override void toRelease(DataPool pool)
	{
		rewardType=0;
		index=0;
	}
}
