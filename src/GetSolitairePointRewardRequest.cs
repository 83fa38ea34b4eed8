/*
 * Carries a single index for message 15972. create fills it on an instance from BytesControl, the
 * byte writer wraps it as one int in an object frame, the dump prints it, and toRelease resets it
 * to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取接龙积分阶段奖励(1点网络)
/// </summary>
public class GetSolitairePointRewardRequest:HGameRequest
{
	public const int dataID=15972;

	/// <summary>
	/// The index is written as a plain int with no bounds check, so both create(0) and create(-1)
	/// serialize.
	/// </summary>
	public int index;

	public GetSolitairePointRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "GetSolitairePointRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(index);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("index");writer.sb.Append(':');writer.sb.Append(index);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		index=0;
	}

	public static GetSolitairePointRewardRequest create(int index)
	{
		GetSolitairePointRewardRequest re=(GetSolitairePointRewardRequest)BytesControl.createRequest(dataID);
		re.index=index;
		return re;
	}
}
