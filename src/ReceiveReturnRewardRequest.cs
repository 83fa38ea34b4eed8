/*
 * Builds an outgoing request to claim return rewards. It has no fields of its own, so create only
 * takes a pooled instance from BytesControl.
 */
using ShineEngine;

/// <summary>
/// 领取回归奖励
/// </summary>
public class ReceiveReturnRewardRequest:HGameRequest
{
	/** 数据ID */
	public const int dataID=15871;

	public ReceiveReturnRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ReceiveReturnRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		// The body is empty but still framed by startWriteObj and endWriteObj.
		int pos=stream.startWriteObj();
		stream.endWriteObj(pos);
	}

	public static ReceiveReturnRewardRequest create()
	{
		ReceiveReturnRewardRequest re=(ReceiveReturnRewardRequest)BytesControl.createRequest(dataID);
		return re;
	}
}
