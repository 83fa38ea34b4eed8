/*
 * Decodes a slot machine counter update of four integers and, on execute, passes the function ID,
 * spin count and prize index to hme.luckSpin.refreshSpinLotterySpinNum.
 */
using ShineEngine;

/// <summary>
/// 刷新老虎机的turntable数量
/// </summary>
public class RefreshSpinLotterySpinNumResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15437;

	/** 老虎机ID */
	public int functionID;
	/** 老虎机奖池索引 */
	public int prizeIndex;
	/** 剩余的老虎机数量 */
	public int totalSpinNum;
	/** 剩余的老虎机数量 */
	public int spinNum;

	public RefreshSpinLotterySpinNumResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshSpinLotterySpinNumResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		// The wire order is functionID, spinNum, prizeIndex, totalSpinNum, which is not the
		// declaration order. The sender must write them in exactly this sequence, or every later
		// field shifts.
		functionID=stream.readInt();

		spinNum=stream.readInt();

		prizeIndex=stream.readInt();

		totalSpinNum=stream.readInt();

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		// The text dump also follows the wire order.
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("spinNum");
		writer.sb.Append(':');
		writer.sb.Append(spinNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("prizeIndex");
		writer.sb.Append(':');
		writer.sb.Append(prizeIndex);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("totalSpinNum");
		writer.sb.Append(':');
		writer.sb.Append(totalSpinNum);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// All four counters are zeroed so a reused instance starts from zero.
		functionID=0;
		spinNum=0;
		prizeIndex=0;
		totalSpinNum=0;
	}

	protected override void execute()
	{
		hme.luckSpin.refreshSpinLotterySpinNum(functionID,spinNum,prizeIndex);
	}
}
