/*
 * Carries a function id and an index under message id 15958. create fills both, and
 * toWriteBytesFull writes them in that order as ints inside one object frame. toWriteDataString
 * prints both lines, and toRelease returns both to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取建设分数奖励(1点网络)
/// </summary>
public class ReceiveBuildItemPreSaleScoreRewardRequest:HGameRequest
{
	public const int dataID=15958;

	/// <summary> 功能ID </summary>
	public int functionID;
	/// <summary> 序号 </summary>
	public int index;

	public ReceiveBuildItemPreSaleScoreRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "ReceiveBuildItemPreSaleScoreRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(functionID);
		// index comes second, so create(4, 1) yields 4 then 1.
		stream.writeInt(index);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("functionID");writer.sb.Append(':');writer.sb.Append(functionID);writer.writeEnter();
		// The dump prints the fields in the same order they are written, so it reads in the same
		// sequence as the bytes.
		writer.writeTabs();writer.sb.Append("index");writer.sb.Append(':');writer.sb.Append(index);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		index=0;
	}

	public static ReceiveBuildItemPreSaleScoreRewardRequest create(int functionID,int index)
	{
		ReceiveBuildItemPreSaleScoreRewardRequest re=(ReceiveBuildItemPreSaleScoreRewardRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		re.index=index;
		return re;
	}
}
