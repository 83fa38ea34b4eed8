/*
 * Builds the client request that claims the limited-time activity level-clear reward; it carries
 * no fields of its own. create only fetches an instance from BytesControl. toWriteBytesFull writes
 * the base fields followed by an empty object block.
 */
using ShineEngine;

/// <summary>
/// 领取限时活动通关关卡（ExecuteActivityRequest）
/// </summary>
public class ReceiveActivityLimitTimePassLevelRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15919;

	public ReceiveActivityLimitTimePassLevelRequest()
	{
		_dataID=15919;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ReceiveActivityLimitTimePassLevelRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		// Although this layer has no fields, it still opens and closes its own object block after
		// the base fields.
		int _off1=stream.startWriteObj();

		stream.endWriteObj(_off1);
	}

	/** 设置数据 */
	public static ReceiveActivityLimitTimePassLevelRequest create()
	{
		ReceiveActivityLimitTimePassLevelRequest re=(ReceiveActivityLimitTimePassLevelRequest)BytesControl.createRequest(dataID);
		return re;
	}
}
