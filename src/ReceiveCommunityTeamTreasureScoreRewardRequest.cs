/*
 * Request that claims a team treasure score reward by its int index. create fills index on an
 * instance that BytesControl provides for dataID. The field is written as one int in an object
 * frame, shown as index:value in text, and reset to 0 on release.
 */
using ShineEngine;

/// <summary>
/// 领取战队寻宝积分奖励
/// </summary>
public class ReceiveCommunityTeamTreasureScoreRewardRequest:HGameRequest
{
	public const int dataID=16030;

	/** 奖励下标 */
	public int index;

	public ReceiveCommunityTeamTreasureScoreRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveCommunityTeamTreasureScoreRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		// This body has the same layout as ReceiveCommunityTeamTreasureScoreSingleRewardRequest,
		// so only dataID tells the two messages apart.
		stream.writeInt(index);/** 奖励下标 */
		
		stream.endWriteObj(_pos);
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
		
	/** 构造 */
	public static ReceiveCommunityTeamTreasureScoreRewardRequest create(int index)
	{
		ReceiveCommunityTeamTreasureScoreRewardRequest re=(ReceiveCommunityTeamTreasureScoreRewardRequest)BytesControl.createRequest(dataID);

		// index is stored as given. Whether it is in range is not checked here.
		re.index=index;
		
		return re;
	}
}
