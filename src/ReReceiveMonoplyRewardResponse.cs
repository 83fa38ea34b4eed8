/*
 * Decodes a gift-claim reply holding the single int rewardIndex and passes it to
 * hme.monoply.OnReceiveGift when execute runs. toWriteDataString prints that field as a name:value
 * line, and toRelease zeroes it before pooling.
 */
using ShineEngine;

/// <summary>
/// 领取礼物返回(6027)
/// </summary>
public class ReReceiveMonoplyRewardResponse:HGameResponse
{
	public const int dataID=15539;//写死 m
	
	/// <summary>
	/// 领取的下标
	/// </summary>
	public int rewardIndex;
	
	public ReReceiveMonoplyRewardResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveMonoplyRewardResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The value returned by startReadObj closes the read at endReadObj.
		int _ = stream.startReadObj();
		
		rewardIndex=stream.readInt();
		
		stream.endReadObj(_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("rewardIndex");
		writer.sb.Append(':');
		writer.sb.Append(rewardIndex);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		rewardIndex=0;
	}
	
	protected override void execute()
	{
		hme.monoply.OnReceiveGift(this.rewardIndex);
	}
}
