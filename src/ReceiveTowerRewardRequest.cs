/*
 * Defines message 15873, which has no fields. create returns the BytesControl instance unchanged,
 * and the byte writer adds an empty object frame after the base data.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取高照奖励(1点网络)
/// </summary>
public class ReceiveTowerRewardRequest:HGameRequest
{
	public const int dataID=15873;

	public ReceiveTowerRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "ReceiveTowerRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		// Nothing is written inside the frame. There is no toRelease or toWriteDataString override
		// here because there is no field to clear or print.
		stream.endWriteObj(stp);
	}

	public static ReceiveTowerRewardRequest create()
	{
		return (ReceiveTowerRewardRequest)BytesControl.createRequest(dataID);
	}
}
