/*
 * Holds the task id of a completed golf task. The id is read from the byte stream inside an object
 * frame, written as one tabbed name:value debug line, and reset to 0 on release.
 */
using ShineEngine;

/** 完成任务 */
public class CompleteGolfTaskResponse : HGameResponse
{
	/** 任务ID(0:存在下一任务,1:所有任务完成) */
	public int taskId;
	
	public CompleteGolfTaskResponse()
	{
		_dataID=CompleteGolfTaskResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "CompleteGolfTaskResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The length returned by startReadObj is handed back to endReadObj, and the two calls
		// bracket every field read of this message.
		int _objLen=stream.startReadObj();
		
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
	
	public const int dataID=15328;
}
