/*
 * Adds one int, a team total score, on top of the community activity base record. Each serialize,
 * copy, compare, print and release step handles the base class part first and then totalScore, so
 * in the byte layout the base data is followed by the score.
 */
using ShineEngine;

/// <summary>
/// 社团团队宝藏活动数据(数据ID代码里看不到, 取未用的5631)
/// </summary>
public class CommunityActivityTeamTreasureData:CommunityActivityBaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public new const int dataID=5631;
	
	/// <summary>
	/// 团队总积分
	/// </summary>
	public int totalScore;
	
	public CommunityActivityTeamTreasureData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityActivityTeamTreasureData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The full form wraps totalScore in its own startReadObj/endReadObj pair after the base
		// data, and toWriteBytesFull mirrors it, so the two must keep the same order.
		int _off=stream.startReadObj();
		
		totalScore=stream.readInt();
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off=stream.startWriteObj();
		
		stream.writeInt(totalScore);
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		totalScore=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(totalScore);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		// The base fields have already been copied at this point even when data is some other
		// type; only totalScore depends on this check.
		if(!(data is CommunityActivityTeamTreasureData))
			return;
		
		CommunityActivityTeamTreasureData mData=(CommunityActivityTeamTreasureData)data;
		
		totalScore=mData.totalScore;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is CommunityActivityTeamTreasureData))
			return;
		
		CommunityActivityTeamTreasureData mData=(CommunityActivityTeamTreasureData)data;
		
		totalScore=mData.totalScore;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		// This cast has no type check of its own, so it relies on the base comparison having
		// passed for a record of this type.
		CommunityActivityTeamTreasureData mData=(CommunityActivityTeamTreasureData)data;
		
		if(totalScore!=mData.totalScore)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("totalScore");
		writer.sb.Append(':');
		writer.sb.Append(totalScore);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 设置数据初值
	/// </summary>
	public override void initDefault()
	{
		// Adds nothing here; totalScore keeps its default 0 from construction or from toRelease.
		base.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		totalScore=0;
	}
}
