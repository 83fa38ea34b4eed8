/*
 * Decodes a reward-claim reply that carries a function id and a reward index, read as two ints in
 * that order, and on execute forwards both to hme.subsectionRank.GetSubsectionProgress.
 */
using ShineEngine;

/// <summary>
/// 玩家领取
/// </summary>
public class ReReceiveCloverSubRankGainScoreRewardResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15537;
	/**活动功能id**/
	public int functionId;
	/**奖励索引**/
	public int rewardIndex;

	public ReReceiveCloverSubRankGainScoreRewardResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveCloverSubRankGainScoreRewardResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The offset returned here is handed back to endReadObj, which brackets this class's
		// fields. Any new field must be read between the two calls, in the order the sender writes
		// it.
		int _off1=stream.startReadObj();
		
		functionId=stream.readInt();
		
		rewardIndex=stream.readInt();
		
		stream.endReadObj(_off1);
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
		writer.sb.Append("rewardIndex");
		writer.sb.Append(':');
		writer.sb.Append(rewardIndex);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		rewardIndex=0;
	}
	
	protected override void execute() {
		hme.subsectionRank.GetSubsectionProgress(functionId, rewardIndex);
	}
}
