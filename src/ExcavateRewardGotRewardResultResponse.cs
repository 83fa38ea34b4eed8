/*
 * Decodes the reward-claim result of the excavate-reward feature, funcId then score, and passes
 * both to hme.excavateReward.OnExcavateRewardGotReward.
 */
using ShineEngine;

public class ExcavateRewardGotRewardResultResponse:HGameResponse
{
	
	
	
	
	
	
	public const int dataID=15655;
	/// <summary>
	/// 获得奖励的分值
	/// </summary>
	public int score;
	/// <summary>
	/// 功能id(放开为1)
	/// </summary>
	public int funcId;
	
	public ExcavateRewardGotRewardResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ExcavateRewardGotRewardResultResponse";
	}
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _subLen=stream.startReadObj();
		
		// funcId is read before score even though it is declared after it; the sender's order
		// decides this, not the declarations.
		funcId=stream.readInt();
		score=stream.readInt();
		
		stream.endReadObj(_subLen);
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.excavateReward.OnExcavateRewardGotReward(funcId,score);
	}
	
	/// <summary>
	/// 回归默认数据
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Both ints go back to 0, so a reused instance carries no previous score.
		base.toRelease(pool);
		funcId=0;
		score=0;
	}
}
