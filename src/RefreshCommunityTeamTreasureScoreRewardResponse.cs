/*
 * Handles the team treasure score reward claim: it reads one int index, and execute records it in
 * the community module's reward set for the TeamTreasure activity.
 */
using ShineEngine;

/// <summary>
/// 领取团队积分奖励
/// </summary>
public class RefreshCommunityTeamTreasureScoreRewardResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15594;

	public int index;
	public RefreshCommunityTeamTreasureScoreRewardResponse()
	{
		_dataID=15594;
	}

	

	public override string getDataClassName()
	{
		return "RefreshCommunityTeamTreasureScoreRewardResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		// This is the only field. execute pairs it with the fixed
		// CommunityActivityId.TeamTreasure, so this message updates no other activity.
		index=stream.readInt();

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		index=0;
	}
	
	protected override void execute()
	{
		hme.community.UpdateActivityRewardSet(CommunityActivityId.TeamTreasure, index);
	}
}
