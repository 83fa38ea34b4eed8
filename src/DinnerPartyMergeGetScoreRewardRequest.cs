/*
 * Claims a progress reward in the dinner-party merge mode, carrying functionID and scoreIndex.
 * create fills both on the instance obtained for id 16065. toWriteBytesFull writes functionID and
 * then scoreIndex inside one object frame, and toRelease zeroes both.
 */
using ShineEngine;

/// <summary>
/// 晚宴合成领取进度奖励(16065)
/// </summary>
public class DinnerPartyMergeGetScoreRewardRequest:HGameRequest
{
	public const int dataID=16065;

	/// <summary>
	/// 功能开启表ID
	/// </summary>
	public int functionID;

	/// <summary>
	/// 得分奖励ID
	/// </summary>
	public int scoreIndex;

	public DinnerPartyMergeGetScoreRewardRequest()
	{
		_dataID=16065;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DinnerPartyMergeGetScoreRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.writeInt(functionID);//functionID

		// Swapping this write with the one above would change the byte order. A reader expecting
		// functionID first would then take the score index as the function id.
		stream.writeInt(scoreIndex);//scoreIndex

		stream.endWriteObj(_ref);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("scoreIndex");
		writer.sb.Append(':');
		writer.sb.Append(scoreIndex);
		writer.writeEnter();

	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		scoreIndex=0;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DinnerPartyMergeGetScoreRewardRequest create(int functionID,int scoreIndex)
	{ 
		// The arguments pass straight into the fields with no range check, so create(3, -1) sends
		// -1.
		DinnerPartyMergeGetScoreRewardRequest re=(DinnerPartyMergeGetScoreRewardRequest)BytesControl.createRequest(16065);
		re.functionID=functionID;
		re.scoreIndex=scoreIndex;
		return re;
	}
}
