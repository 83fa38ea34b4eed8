/*
 * Decodes the result of claiming a score reward in the party jewel merge: a function id and a
 * score reward index, read as two ints. Execute passes them to hme.dinnerPartyMerge.OnGainReward,
 * and release resets both to zero.
 */
using ShineEngine;

/// <summary>
/// 派对宝石合成领取分数奖励结果
/// </summary>
public class DinnerPartyMergeGetScoreRewardResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15633;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;
	/// <summary>
	/// 分数奖励索引
	/// </summary>
	public int scoreIndex;

	public DinnerPartyMergeGetScoreRewardResultResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "DinnerPartyMergeGetScoreRewardResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _sizeLen=stream.startReadObj();

		// functionID is read first and scoreIndex second; the text dump and the execute call keep
		// the same order.
		functionID=stream.readInt();

		scoreIndex=stream.readInt();

		stream.endReadObj(_sizeLen);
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
		this.functionID=0;
		this.scoreIndex=0;
	}

	protected override void execute()
	{
		hme.dinnerPartyMerge.OnGainReward(functionID,scoreIndex);
	}
}
