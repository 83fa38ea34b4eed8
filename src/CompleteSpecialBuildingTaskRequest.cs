/*
 * Builds the request with data id 15830, which carries one int, taskID. create takes an instance
 * from BytesControl.createRequest and sets the field. toWriteBytesFull puts the int after the base
 * content inside an object frame, toWriteDataString prints "taskID:value", and toRelease resets it
 * to 0.
 */
using ShineEngine;

/// <summary>
/// 完成特殊建筑物任务请求(15830)
/// </summary>
public class CompleteSpecialBuildingTaskRequest:HGameRequest
{
	/** 任务id */
	public int taskID;
	
	
	public CompleteSpecialBuildingTaskRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "CompleteSpecialBuildingTaskRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// The single int sits between startWriteObj and endWriteObj, which uses the position
		// returned at the start to close the frame.
		stream.writeInt(taskID);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("taskID");
		writer.sb.Append(':');
		writer.sb.Append(taskID);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		taskID=0;
	}
	
	public static CompleteSpecialBuildingTaskRequest create(int taskID)
	{
		// The cast fails unless BytesControl yields this class for id 15830.
		CompleteSpecialBuildingTaskRequest re=(CompleteSpecialBuildingTaskRequest)BytesControl.createRequest(CompleteSpecialBuildingTaskRequest.dataID);
		re.taskID=taskID;
		return re;
	}
	
	public const int dataID=15830;
}
