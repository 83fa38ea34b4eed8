/*
 * Packs one function id into a request with message id 16131. create gets an instance from
 * BytesControl by that id and sets funcId. toWriteBytesFull writes funcId as one int inside an
 * object frame after the base fields, toWriteDataString prints it as "funcId:value", and toRelease
 * sets it back to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 购买解锁解锁(1点网络)
/// </summary>
public class BoxCollectBuyIncentiveRequest:HGameRequest
{
	public const int dataID=16131;

	/// <summary> 功能ID </summary>
	public int funcId;

	public BoxCollectBuyIncentiveRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "BoxCollectBuyIncentiveRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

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

	public static BoxCollectBuyIncentiveRequest create(int funcId)
	{
		// The cast throws if BytesControl hands back a different type for id 16131.
		BoxCollectBuyIncentiveRequest re=(BoxCollectBuyIncentiveRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
