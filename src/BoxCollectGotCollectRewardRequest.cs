/*
 * Sends a single function id under message id 16119. create fetches the instance through
 * BytesControl and fills funcId. The serializer wraps that one int in an object frame after the
 * base data, the dump prints it, and toRelease zeroes it.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取收集进度奖励(1点网络)
/// </summary>
public class BoxCollectGotCollectRewardRequest:HGameRequest
{
	public const int dataID=16119;

	/// <summary> 功能ID </summary>
	public int funcId;

	public BoxCollectGotCollectRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "BoxCollectGotCollectRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		// The stp value returned by startWriteObj is passed back to endWriteObj, so this class's
		// fields are written between the two calls.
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

	public static BoxCollectGotCollectRewardRequest create(int funcId)
	{
		BoxCollectGotCollectRewardRequest re=(BoxCollectGotCollectRewardRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
