/*
 * Decodes a task id for a re-delivered invite task reward and on execute passes it to
 * hme.hfriend.onGetReward. Release resets the id to 0.
 */
using ShineEngine;

/// <summary>
/// 重新领取任务奖励返回
/// </summary>
public class ReGetInviteTaskRewardResponse:HGameResponse
{
	public const int dataID=15352;

	/// <summary>
	/// This is the only payload field, a single int read between startReadObj and endReadObj.
	/// </summary>
	public int taskId;

	public ReGetInviteTaskRewardResponse()
	{
		_dataID=15352;
	}

	public override string getDataClassName()
	{
		return "ReGetInviteTaskRewardResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		taskId=stream.readInt();

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("taskId"); writer.sb.Append(':'); writer.sb.Append(taskId); writer.writeEnter();
	}

	protected override void execute()
	{
		hme.hfriend.onGetReward(taskId);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		taskId=0;
	}
}
