/*
 * Builds the request with data id 15843, which carries one int, taskId. create fills it on an
 * instance from BytesControl.createRequest. Serialization writes the int after the base content
 * inside an object frame, the text form prints "taskId:value", and toRelease sets it back to 0.
 */
using ShineEngine;

/// <summary>
/// 领取任务奖励(15843)
/// </summary>
public class GetInviteTaskRewardRequest:HGameRequest
{
	/** 任务id */
	public int taskId;
	
	
	public GetInviteTaskRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetInviteTaskRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// This is the only field inside the frame that startWriteObj opens and endWriteObj closes.
		stream.writeInt(taskId);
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
	
	public static GetInviteTaskRewardRequest create(int taskId)
	{
		// The cast requires BytesControl to return this class for id 15843.
		GetInviteTaskRewardRequest re=(GetInviteTaskRewardRequest)BytesControl.createRequest(GetInviteTaskRewardRequest.dataID);
		re.taskId=taskId;
		return re;
	}
	
	public const int dataID=15843;
}
