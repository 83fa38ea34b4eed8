/*
 * Defines message 16026, which carries no fields. create returns the instance from BytesControl,
 * and toWriteBytesFull adds an empty object frame after whatever the base class writes.
 */
using System;
using ShineEngine;

/// <summary>
/// 刷新boss击杀情况(1点网络)
/// </summary>
public class RefreshBossKillInfoRequest:HGameRequest
{
	public const int dataID=16026;

	public RefreshBossKillInfoRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "RefreshBossKillInfoRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		// No field writes happen between the start and end of the frame.
		stream.endWriteObj(stp);
	}

	public static RefreshBossKillInfoRequest create()
	{
		return (RefreshBossKillInfoRequest)BytesControl.createRequest(dataID);
	}
}
