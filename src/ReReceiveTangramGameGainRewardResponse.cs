/*
 * Decodes the tangram reward-claim reply. On execute it forwards the function id, success flag,
 * reward index and total score to hme.tangramGame.doTangramGameGainReward.
 */
using ShineEngine;

/// <summary>
/// 领取拼图奖励
/// </summary>
public class ReReceiveTangramGameGainRewardResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15541;
	/**活动功能id**/
	public int functionId;
	/**奖励碎片索引**/
	public int rewardIndex;
	/**领取状态**/
	public bool successStatus;
	/**总得分**/
	public int totalScore;

	public ReReceiveTangramGameGainRewardResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveTangramGameGainRewardResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		functionId=stream.readInt();
		
		// On the wire the success flag comes right after functionId and ahead of rewardIndex, even
		// though the fields are declared with rewardIndex first.
		successStatus=stream.readBoolean();
		
		rewardIndex=stream.readInt();
		
		totalScore=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// The dump writes the fields in wire order, so the text lists successStatus before
		// rewardIndex.
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("successStatus");
		writer.sb.Append(':');
		writer.sb.Append(successStatus);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardIndex");
		writer.sb.Append(':');
		writer.sb.Append(rewardIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("totalScore");
		writer.sb.Append(':');
		writer.sb.Append(totalScore);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// The flag returns to false and the ints to 0, so a released instance holds no earlier
		// claim result.
		base.toRelease(pool);
		functionId=0;
		successStatus=false;
		rewardIndex=0;
		totalScore=0;
	}
	
	protected override void execute() {
		hme.tangramGame.doTangramGameGainReward(functionId, successStatus, rewardIndex, totalScore);
	}

	
}
