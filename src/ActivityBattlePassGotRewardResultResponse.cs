/*
 * Decodes a battle pass reward claim result holding a function group ID, a stage and a flag
 * choosing the elite or normal track, then hands all three to the battle pass handler on execute.
 * The same three fields are read, printed for debugging and reset on release.
 */
using ShineEngine;
/// <summary>
/// 领战斗证领奖结果(game->game)
/// </summary>
public class ActivityBattlePassGotRewardResultResponse:HGameResponse
{
	/** 数据ID */
	public const int dataID=15645;

	/** 功能组ID */
	public int funcId;

	/** 阶段 */
	public int stage;

	/** 是精英还是普通 */
	public bool isVip;

	public ActivityBattlePassGotRewardResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ActivityBattlePassGotRewardResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int pos=stream.startReadObj();
		// Values are read by position in the order funcId, stage, then a boolean, so changing this
		// order misreads every value.
		funcId=stream.readInt();
		stage=stream.readInt();
		isVip=stream.readBoolean();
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
		writer.sb.Append("stage");
		writer.sb.Append(':');
		writer.sb.Append(stage);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isVip");
		writer.sb.Append(':');
		// StringBuilder prints a bool as True or False, so this line reads like isVip:True.
		writer.sb.Append(isVip);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		funcId=0;
		stage=0;
		isVip=false;
	}

	protected override void execute()
	{
		hme.activityBattlePass.OnActivityBattlePassGotReward(funcId,stage,isVip);
	}
}
