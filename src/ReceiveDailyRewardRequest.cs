/*
 * Claims the daily reward with a request that has no fields of its own. Its frame after the base
 * data is therefore empty, and create just returns the instance obtained for id 15867.
 */
using ShineEngine;

/// <summary>
/// 领取每日奖励(15867)
/// </summary>
public class ReceiveDailyRewardRequest:HGameRequest
{
	public const int dataID=15867;

	public ReceiveDailyRewardRequest()
	{
		_dataID=15867;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ReceiveDailyRewardRequest";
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
	public static ReceiveDailyRewardRequest create()
	{ 
		ReceiveDailyRewardRequest re=(ReceiveDailyRewardRequest)BytesControl.createRequest(15867);return re;
	}
}
