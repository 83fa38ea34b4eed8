/*
 * Defines message 15885, which has no payload of its own. create just returns the BytesControl
 * instance, and the byte writer closes an empty object frame right after opening it.
 */
using System;
using ShineEngine;

/// <summary>
/// 重置纸牌塔(1点网络)
/// </summary>
public class ResetCardTowerRequest:HGameRequest
{
	public const int dataID=15885;

	public ResetCardTowerRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "ResetCardTowerRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.endWriteObj(stp);
	}

	public static ResetCardTowerRequest create()
	{
		return (ResetCardTowerRequest)BytesControl.createRequest(dataID);
	}
}
