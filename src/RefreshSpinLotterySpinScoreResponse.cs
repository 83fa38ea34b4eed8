/*
 * Decodes a slot machine ID and the new count of its system item, then hands both to
 * hme.luckSpin.onRefreshSpinLotterySpinScore on execute.
 */
using ShineEngine;

/// <summary>
/// 刷新老虎机的系统道具数量返回
/// </summary>
public class RefreshSpinLotterySpinScoreResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15466;

	/** 老虎机ID */
	public int functionID;
	/** 老虎机系统道具数量 */
	public int score;

	public RefreshSpinLotterySpinScoreResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshSpinLotterySpinScoreResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		// functionID is read before score; swapping the order on either side would mix the two
		// values up.
		functionID=stream.readInt();

		score=stream.readInt();

		stream.endReadObj(_off0_);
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
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		score=0;
	}

	protected override void execute()
	{
		// The score is forwarded as received, with no arithmetic done on it here.
		hme.luckSpin.onRefreshSpinLotterySpinScore(functionID,score);
	}
}
