/*
 * Decodes a rank-reward claim reply that carries only functionId and passes it to
 * hme.newPveCommitProps.OnReceiveRankRewardResponse when execute runs. toWriteDataString prints
 * the one field after the base text, and toRelease zeroes it for reuse from the pool.
 */
using ShineEngine;

/// <summary>
/// 领取排行奖励响应(11009)
/// </summary>
public class ReReceiveNewPveCommitPropsGainRankRewardResponse:HGameResponse
{
	public const int dataID=15558;//写死 m
	
	/// <summary>
	/// 活动编号
	/// </summary>
	public int functionId;
	
	public ReReceiveNewPveCommitPropsGainRankRewardResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveNewPveCommitPropsGainRankRewardResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _ = stream.startReadObj();
		
		// The single int sits between startReadObj and endReadObj, which must stay paired.
		functionId=stream.readInt();
		
		stream.endReadObj(_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
	}
	
	protected override void execute()
	{
		hme.newPveCommitProps.OnReceiveRankRewardResponse(this.functionId);
	}
}
