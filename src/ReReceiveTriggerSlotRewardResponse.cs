/*
 * Decodes a reward-claim reply that holds only a reward index, which execute passes to
 * hme.tiggerSlots.OnReceiveGift.
 */
using ShineEngine;

/// <summary>
/// 领取奖励
/// </summary>
public class ReReceiveTriggerSlotRewardResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15538;
	/**奖励索引**/
	public int rewardIndex;

	public ReReceiveTriggerSlotRewardResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveTriggerSlotRewardResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The single int is read between startReadObj and endReadObj, using the offset the first
		// call returns.
		int _off1=stream.startReadObj();
		
		rewardIndex=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		// The dump prints a single line, for example rewardIndex:2.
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
	
	protected override void execute() {
		hme.tiggerSlots.OnReceiveGift(rewardIndex);
	}
}
