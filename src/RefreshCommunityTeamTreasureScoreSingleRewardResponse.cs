/*
 * Handles the single team treasure score reward claim: it reads one int index, and execute passes
 * it to hme.community.OnSingleScoreRewardResponse.
 */
using ShineEngine;

/// <summary>
/// 领取团队积分单个奖励
/// </summary>
public class RefreshCommunityTeamTreasureScoreSingleRewardResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15610;

	public int index;
	public RefreshCommunityTeamTreasureScoreSingleRewardResponse()
	{
		_dataID=15610;
	}

	

	public override string getDataClassName()
	{
		return "RefreshCommunityTeamTreasureScoreSingleRewardResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		// The only field; it is read between the start and end object calls.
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
		// Unlike the team reward message, no activity id is passed here; only the index reaches
		// the community module.
		hme.community.OnSingleScoreRewardResponse(index);
	}
}
