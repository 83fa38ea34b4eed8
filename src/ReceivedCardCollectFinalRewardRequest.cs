/*
 * Holds one function id for message 16035. create sets funcId on the instance from BytesControl,
 * and toWriteBytesFull writes it as a single int in an object frame after the base fields.
 * toWriteDataString prints "funcId:value", and toRelease resets it to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取最终奖励(1点网络)
/// </summary>
public class ReceivedCardCollectFinalRewardRequest:HGameRequest
{
	public const int dataID=16035;

	/// <summary> 功能ID </summary>
	public int funcId;

	public ReceivedCardCollectFinalRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "ReceivedCardCollectFinalRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		// Only one value follows the base data, so create(8) writes 8.
		stream.writeInt(funcId);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
	}

	public static ReceivedCardCollectFinalRewardRequest create(int funcId)
	{
		ReceivedCardCollectFinalRewardRequest re=(ReceivedCardCollectFinalRewardRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
