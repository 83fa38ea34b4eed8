/*
 * Decodes a likability-reward claim reply of two ints, functionId and then likabilityRewardIndex,
 * and passes both to hme.newPveCommitProps.OnReceiveLikabilityRewardResponse when execute runs.
 * The constructor sets the fixed dataID. toWriteDataString prints both fields as name:value lines.
 * toRelease zeroes them before pooling.
 */
using ShineEngine;

/// <summary>
/// 领取好感度奖励响应(11008)
/// </summary>
public class ReReceiveNewPveCommitPropsGainLikabilityRewardResponse:HGameResponse
{
	public const int dataID=15557;//写死 m
	
	/// <summary>
	/// 活动编号
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 领取的奖励索引
	/// </summary>
	public int likabilityRewardIndex;
	
	public ReReceiveNewPveCommitPropsGainLikabilityRewardResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveNewPveCommitPropsGainLikabilityRewardResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _ = stream.startReadObj();
		
		// The two ints are read in the sender's order; swapping these reads would swap the values
		// the handler receives.
		functionId=stream.readInt();
		
		likabilityRewardIndex=stream.readInt();
		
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
		
		writer.writeTabs();
		writer.sb.Append("likabilityRewardIndex");
		writer.sb.Append(':');
		writer.sb.Append(likabilityRewardIndex);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		likabilityRewardIndex=0;
	}
	
	protected override void execute()
	{
		hme.newPveCommitProps.OnReceiveLikabilityRewardResponse(this.functionId,this.likabilityRewardIndex);
	}
}
