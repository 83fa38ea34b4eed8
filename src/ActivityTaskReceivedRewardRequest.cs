/*
 * Builds the client request that claims a generic task-activity reward for one function id. The
 * static create fills funcId, toWriteBytesFull writes it after the base fields, toWriteDataString
 * renders it as the line funcId:value, and toRelease clears it.
 */
using ShineEngine;

/// <summary>
/// 领取通用任务活动任务奖励(ExecuteActivityRequest)
/// </summary>
public class ActivityTaskReceivedRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16040;

	/** 功能id */
	public int funcId;

	public ActivityTaskReceivedRewardRequest()
	{
		_dataID=16040;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ActivityTaskReceivedRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		// Only one int goes between startWriteObj and endWriteObj; adding a field means writing it
		// inside this same pair.
		stream.writeInt(funcId);

		stream.endWriteObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		funcId=0;
	}

	/** 设置数据 */
	public static ActivityTaskReceivedRewardRequest create(int funcId)
	{
		// The instance comes from createRequest rather than a constructor; the cast requires that
		// call to yield this class for this dataID.
		ActivityTaskReceivedRewardRequest re=(ActivityTaskReceivedRewardRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
