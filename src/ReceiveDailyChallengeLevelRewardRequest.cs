/*
 * Defines message 15911, which has no fields of its own. create just returns the instance from
 * BytesControl, and toWriteBytesFull writes the base data followed by an empty object frame.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取每日挑战奖励(1点网络)
/// </summary>
public class ReceiveDailyChallengeLevelRewardRequest:HGameRequest
{
	public const int dataID=15911;

	public ReceiveDailyChallengeLevelRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "ReceiveDailyChallengeLevelRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		// The frame is opened and closed straight away, so no field data of this class goes
		// between the two calls.
		stream.endWriteObj(stp);
	}

	public static ReceiveDailyChallengeLevelRewardRequest create()
	{
		return (ReceiveDailyChallengeLevelRewardRequest)BytesControl.createRequest(dataID);
	}
}
