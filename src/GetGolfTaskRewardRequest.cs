/*
 * Builds the request to claim a task reward, identified by a task id with no function id. create
 * obtains the instance from BytesControl by dataID and sets taskId, which is written as the only
 * int between startWriteObj and endWriteObj.
 */
using ShineEngine;

/// <summary>
/// 领取任务奖励
/// </summary>
public class GetGolfTaskRewardRequest:HGameRequest
{
	public const int dataID=15842;

	/// <summary>
	/// 任务id
	/// </summary>
	public int taskId;

	public GetGolfTaskRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "GetGolfTaskRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(taskId);//任务id

		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("taskId");
		writer.sb.Append(':');
		writer.sb.Append(taskId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		taskId=0;
	}

	/// <summary>
	/// 创建实例(请求领取任务奖励)
	/// </summary>
	public static GetGolfTaskRewardRequest create(int taskId)
	{
		// The cast assumes BytesControl.createRequest returns this class for this dataID; any
		// other type makes the cast throw InvalidCastException.
		GetGolfTaskRewardRequest request=(GetGolfTaskRewardRequest)BytesControl.createRequest(dataID);
		request.taskId=taskId;
		return request;
	}
}
