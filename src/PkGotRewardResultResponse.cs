/*
 * Decodes the result of a reward claim: the next allowed join time, a level and a robot ID.
 * execute forwards the three values to the handler's RewardBack.
 */
using ShineEngine;

public class PkGotRewardResultResponse:HGameResponse
{
	public const int dataID=15714;
	
	/// <summary>
	/// 下次拉取的cd时间
	/// </summary>
	public long nextCanJoinTime;
	
	/// <summary>
	/// 领取奖励的难度id
	/// </summary>
	public int level;
	
	/// <summary>
	/// 机器人
	/// </summary>
	public int robotId;
	
	public PkGotRewardResultResponse()
	{
		_dataID=15714;
	}
	
	public override string getDataClassName()
	{
		return "PkGotRewardResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		// The long comes before the two ints, so the wire order must stay long, int, int.
		this.nextCanJoinTime=stream.readLong();
		
		this.level=stream.readInt();
		
		this.robotId=stream.readInt();
		
		stream.endReadObj(_objLen);
	}
	
	protected override void execute()
	{
		hme.pk.RewardBack(nextCanJoinTime,level,robotId);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("nextCanJoinTime");
		writer.sb.Append(':');
		writer.sb.Append(this.nextCanJoinTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(this.level);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("robotId");
		writer.sb.Append(':');
		writer.sb.Append(this.robotId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.nextCanJoinTime=0L;
		
		this.level=0;
		
		this.robotId=0;
	}
}
