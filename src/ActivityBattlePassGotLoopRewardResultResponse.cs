/*
 * Decodes a message carrying a function group ID and a count of reissued loop rewards, then passes
 * both to the battle pass handler when executed. Reading, debug text and release each touch the
 * same two int fields, so a field added to one of them must be added to the others.
 */
using ShineEngine;
/// <summary>
/// 领战斗证补发奖励结果(game->game)
/// </summary>
public class ActivityBattlePassGotLoopRewardResultResponse:HGameResponse
{
	/** 数据ID */
	public const int dataID=15646;

	/** 功能组ID */
	public int funcId;

	/** 补发的个数 */
	public int loopRewardNum;

	public ActivityBattlePassGotLoopRewardResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ActivityBattlePassGotLoopRewardResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int pos=stream.startReadObj();
		// The two ints are read by position: funcId first, then loopRewardNum. Swapping these
		// lines would swap the values.
		funcId=stream.readInt();
		loopRewardNum=stream.readInt();
		stream.endReadObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("loopRewardNum");
		writer.sb.Append(':');
		writer.sb.Append(loopRewardNum);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		funcId=0;
		loopRewardNum=0;
	}

	protected override void execute()
	{
		hme.activityBattlePass.OnActivityBattlePassGotLoopReward(funcId,loopRewardNum);
	}
}
