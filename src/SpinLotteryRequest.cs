/*
 * Builds an outgoing request to spin a lottery for one function group. create fills functionID on
 * a pooled instance, the body is that single int, and release returns it to 0.
 */
using ShineEngine;

/// <summary>
/// 请求抽奖
/// </summary>
public class SpinLotteryRequest:HGameRequest
{
	/// <summary>
	/// The only payload field. It is declared before dataID but is still the one int written in the
	/// body.
	/// </summary>
	public int functionID;
	/** 数据ID */
	public const int dataID=15894;

	public SpinLotteryRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "SpinLotteryRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int pos=stream.startWriteObj();
		stream.writeInt(functionID);
		stream.endWriteObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionID=0;
	}

	public static SpinLotteryRequest create(int functionID)
	{
		SpinLotteryRequest re=(SpinLotteryRequest)BytesControl.createRequest(dataID);
		re.functionID = functionID;
		return re;
	}
}
