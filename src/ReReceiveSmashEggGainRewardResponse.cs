/*
 * Decodes the smash-egg reward-claim reply: function id, success flag, reward index and total
 * score. On execute these go to hme.smashEgg.RefreshScore, which takes the score first.
 */
using ShineEngine;

/// <summary>
/// 领取
/// </summary>
public class ReReceiveSmashEggGainRewardResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15545;
	/**活动功能id**/
	public int functionId;
	/**领取状态**/
	public bool successStatus;
	/**奖励索引**/
	public int rewardIndex;
	/**总得分**/
	public int totalScore;
	public ReReceiveSmashEggGainRewardResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveSmashEggGainRewardResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		functionId=stream.readInt();
		
		// The wire order is functionId, successStatus, rewardIndex, totalScore, which differs from
		// the declaration order. The reads must keep this order or every later value shifts.
		successStatus=stream.readBoolean();
		
		rewardIndex=stream.readInt();
		
		totalScore=stream.readInt();
		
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
		// Every field is set back to its default after the base release, so an instance given back
		// to the pool keeps no values from this message.
		base.toRelease(pool);
		functionId=0;
		successStatus=false;
		rewardIndex=0;
		totalScore=0;
	}
	
	protected override void execute() {
		// The argument order differs from the read order: totalScore comes first and successStatus
		// last.
		hme.smashEgg.RefreshScore(totalScore, functionId, rewardIndex, successStatus);
	}
}
