/*
 * Collects finished donuts with a field-less request. The object frame it writes is empty and no
 * toWriteDataString or toRelease override is needed, so create simply returns the instance
 * obtained for id 15869.
 */
using ShineEngine;

/// <summary>
/// 领取结束制作的甜甜圈(15869)
/// </summary>
public class ReceiveDonutRewardRequest:HGameRequest
{
	public const int dataID=15869;

	public ReceiveDonutRewardRequest()
	{
		_dataID=15869;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ReceiveDonutRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.endWriteObj(_ref);
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static ReceiveDonutRewardRequest create()
	{ 
		ReceiveDonutRewardRequest re=(ReceiveDonutRewardRequest)BytesControl.createRequest(15869);return re;
	}
}
