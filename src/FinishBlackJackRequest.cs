/*
 * Reports two booleans under message id 15929. create sets isDrawn and isWin, and toWriteBytesFull
 * writes them in that order as booleans in one object frame. The dump prints both, and toRelease
 * sets both to false.
 */
using System;
using ShineEngine;

/// <summary>
/// 完成21点(BlackJack)
/// </summary>
public class FinishBlackJackRequest:HGameRequest
{
	public const int dataID=15929;

	/// <summary> 是否平局 </summary>
	public bool isDrawn;
	/// <summary> 是否玩家胜利 </summary>
	public bool isWin;

	public FinishBlackJackRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "FinishBlackJackRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeBoolean(isDrawn);
		// The two flags are written independently of each other. For example, create(false, true)
		// writes false and then true.
		stream.writeBoolean(isWin);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("isDrawn");writer.sb.Append(':');writer.sb.Append(isDrawn);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("isWin");writer.sb.Append(':');writer.sb.Append(isWin);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		isDrawn=false;
		// Both flags are cleared to false, so a reused instance starts as "not drawn, not won".
		isWin=false;
	}

	public static FinishBlackJackRequest create(bool isDrawn,bool isWin)
	{
		FinishBlackJackRequest re=(FinishBlackJackRequest)BytesControl.createRequest(dataID);
		re.isDrawn=isDrawn;
		re.isWin=isWin;
		return re;
	}
}
