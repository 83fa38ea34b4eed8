/*
 * Carries a request to claim a score reward, made of a function id and a score reward index, on
 * top of the ClientOfflineWorkData base. Every override calls the base method first, so the base
 * fields come before functionID and scoreIndex in the stream, in copies and in the debug text. The
 * full binary form wraps only these two fields in their own object block, after the base has
 * handled its part.
 */
using ShineEngine;

/// <summary>
/// 领取连胜日积分奖励
/// </summary>
public class LastWinReceiveScoreRewardCWData:ClientOfflineWorkData
{
	public const int dataID=6318;
	
	/// <summary>
	/// Written and read before scoreIndex in both binary forms; the order must match on both sides.
	/// </summary>
	public int functionID;
	/** 奖励索引 */
	public int scoreIndex;
	
	public LastWinReceiveScoreRewardCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "LastWinReceiveScoreRewardCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int position = stream.startReadObj();
		this.functionID=stream.readInt();
		this.scoreIndex=stream.readInt();
		stream.endReadObj(position);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int position = stream.startWriteObj();
		stream.writeInt(this.functionID);
		stream.writeInt(this.scoreIndex);
		stream.endWriteObj(position);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		this.functionID=stream.readInt();
		this.scoreIndex=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(this.functionID);
		stream.writeInt(this.scoreIndex);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		// The base copy runs before the type check. A source of another type still has its base
		// fields copied, while functionID and scoreIndex stay unchanged.
		base.toShadowCopy(data);
		if(!(data is LastWinReceiveScoreRewardCWData))
			return;
		
		LastWinReceiveScoreRewardCWData mData=(LastWinReceiveScoreRewardCWData)data;
		
		this.functionID=mData.functionID;
		this.scoreIndex=mData.scoreIndex;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if(!(data is LastWinReceiveScoreRewardCWData))
			return;
		
		LastWinReceiveScoreRewardCWData mData=(LastWinReceiveScoreRewardCWData)data;
		
		this.functionID=mData.functionID;
		this.scoreIndex=mData.scoreIndex;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		// The cast is unchecked and is reached only after the base comparison returns true.
		LastWinReceiveScoreRewardCWData mData=(LastWinReceiveScoreRewardCWData)data;
		
		if(this.functionID!=mData.functionID)
			return false;
		if(this.scoreIndex!=mData.scoreIndex)
			return false;
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("scoreIndex");
		writer.sb.Append(':');
		writer.sb.Append(scoreIndex);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		base.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// The base resets its fields first, then both ints return to 0 so a reused object starts
		// empty.
		base.toRelease(pool);
		this.functionID=0;
		this.scoreIndex=0;
	}
}
