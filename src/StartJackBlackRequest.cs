/*
 * Carries a coin amount, enterCoin, under message 15930. create sets it on an instance from
 * BytesControl, and toWriteBytesFull writes it as one int in an object frame. The dump prints it,
 * and toRelease resets it to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 开始21点(BlackJack)
/// </summary>
public class StartJackBlackRequest:HGameRequest
{
	public const int dataID=15930;

	/// <summary> 投入金币 </summary>
	public int enterCoin;

	public StartJackBlackRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "StartJackBlackRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		// The amount is sent as it was passed, with no check for zero or negative values here. For
		// example, create(100) writes 100.
		stream.writeInt(enterCoin);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("enterCoin");writer.sb.Append(':');writer.sb.Append(enterCoin);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		enterCoin=0;
	}

	public static StartJackBlackRequest create(int enterCoin)
	{
		StartJackBlackRequest re=(StartJackBlackRequest)BytesControl.createRequest(dataID);
		re.enterCoin=enterCoin;
		return re;
	}
}
