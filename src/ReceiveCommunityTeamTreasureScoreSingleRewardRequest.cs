/*
 * Request that claims a personal team treasure reward by its int index. create fills index on an
 * instance obtained for dataID. toWriteBytesFull writes it as one int, toWriteDataString prints
 * index:value, and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 领取战队寻宝个人奖励
/// </summary>
public class ReceiveCommunityTeamTreasureScoreSingleRewardRequest:HGameRequest
{
	public const int dataID=16041;

	/** 奖励下标 */
	public int index;

	public ReceiveCommunityTeamTreasureScoreSingleRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveCommunityTeamTreasureScoreSingleRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		// This is the same single-int body as ReceiveCommunityTeamTreasureScoreRewardRequest. The
		// receiver separates the two only by dataID.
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
	public static ReceiveCommunityTeamTreasureScoreSingleRewardRequest create(int index)
	{
		ReceiveCommunityTeamTreasureScoreSingleRewardRequest re=(ReceiveCommunityTeamTreasureScoreSingleRewardRequest)BytesControl.createRequest(dataID);

		// No range check is made on index before it is stored.
		re.index=index;
		
		return re;
	}
}
