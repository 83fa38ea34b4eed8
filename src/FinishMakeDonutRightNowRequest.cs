/*
 * Sends an immediate-finish request with no fields of its own. toWriteBytesFull writes only the
 * base data and an empty object frame, and create returns the instance obtained for id 15833
 * unchanged.
 */
using ShineEngine;

/// <summary>
/// 立即完成制作甜甜圈(15833)
/// </summary>
public class FinishMakeDonutRightNowRequest:HGameRequest
{
	public const int dataID=15833;

	public FinishMakeDonutRightNowRequest()
	{
		_dataID=15833;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "FinishMakeDonutRightNowRequest";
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
	public static FinishMakeDonutRightNowRequest create()
	{ 
		FinishMakeDonutRightNowRequest re=(FinishMakeDonutRightNowRequest)BytesControl.createRequest(15833);return re;
	}
}
