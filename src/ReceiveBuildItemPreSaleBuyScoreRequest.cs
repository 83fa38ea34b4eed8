/*
 * Sends a function id and a score under message id 15960. create sets both, and toWriteBytesFull
 * writes functionID then score as ints in one object frame. The dump prints both, and toRelease
 * clears both.
 */
using System;
using ShineEngine;

/// <summary>
/// 购买分数(1点网络)
/// </summary>
public class ReceiveBuildItemPreSaleBuyScoreRequest:HGameRequest
{
	public const int dataID=15960;

	/// <summary> 功能ID </summary>
	public int functionID;
	/// <summary> 购买的分数 </summary>
	public int score;

	public ReceiveBuildItemPreSaleBuyScoreRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "ReceiveBuildItemPreSaleBuyScoreRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(functionID);
		// score goes out exactly as it was passed, with no lower or upper limit applied here. For
		// example, create(1, 500) writes 1 then 500.
		stream.writeInt(score);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("functionID");writer.sb.Append(':');writer.sb.Append(functionID);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("score");writer.sb.Append(':');writer.sb.Append(score);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		// Zeroing score stops a reused instance from resending an old amount if a caller sets only
		// functionID.
		score=0;
	}

	public static ReceiveBuildItemPreSaleBuyScoreRequest create(int functionID,int score)
	{
		ReceiveBuildItemPreSaleBuyScoreRequest re=(ReceiveBuildItemPreSaleBuyScoreRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		re.score=score;
		return re;
	}
}
