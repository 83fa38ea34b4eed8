/*
 * Holds the task id of a claimed golf task reward. The id is read from the stream inside an object
 * frame, written as one tabbed name:value debug line, and reset to 0 on release.
 */
using ShineEngine;

/** 领取任务奖励 */
public class ReGetGolfTaskRewardResponse : HGameResponse
{
	/** 任务ID */
	public int taskId;
	
	public ReGetGolfTaskRewardResponse()
	{
		_dataID=ReGetGolfTaskRewardResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReGetGolfTaskRewardResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		// This single int is the whole body, so the object frame closes right after it.
		taskId=stream.readInt();
		
		stream.endReadObj(_objLen);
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
	
	protected override void execute()
	{
	}
	
	public const int dataID=15351;
}
