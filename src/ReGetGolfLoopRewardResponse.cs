/*
 * Handles the golf wheel reward result: it reads the reward index and the function id, and execute
 * passes them to hme.golf.OnGetLoopReward in that order.
 */
using ShineEngine;

/// <summary>
/// 获取高尔夫大转盘奖励(back)
/// </summary>
public class ReGetGolfLoopRewardResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15517;

	/** 功能id */
	public int funcId;

	public int rewardIndex;

	public ReGetGolfLoopRewardResponse()
	{
		_dataID=15517;
	}

	

	public override string getDataClassName()
	{
		return "ReGetGolfLoopRewardResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();
		// rewardIndex comes first on the wire even though funcId is declared first, and the debug
		// dump follows the same order.
		rewardIndex = stream.readInt();
		funcId=stream.readInt();

		stream.endReadObj(_off1);
	}
	

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		
		writer.writeTabs();
		writer.sb.Append("rewardIndex");
		writer.sb.Append(':');
		writer.sb.Append(rewardIndex);
		writer.writeEnter();
		

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		rewardIndex =0;
		funcId=0;
	}
	
	protected override void execute()
	{
		hme.golf.OnGetLoopReward(rewardIndex,funcId);
	}
}
