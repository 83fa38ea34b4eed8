/*
 * Decodes one task id from the server, hands it to the building handler's completeSpecialTask on
 * execute, prints it as a 'taskID:value' debug line, and zeroes it on release.
 */
using ShineEngine;

/// <summary>
/// 完成玩家特殊促销市集任务(desc:策划配表|模块：件套制造和橱窗特殊横幅任务)
/// </summary>
public class CompleteSpecialBuildingTaskResponse:HGameResponse
{
	public const int dataID=15330;

	/// <summary>
	/// 任务id
	/// </summary>
	public int taskID;

	public CompleteSpecialBuildingTaskResponse()
	{
		_dataID=15330;
	}

	public override string getDataClassName()
	{
		return "CompleteSpecialBuildingTaskResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// The object body holds just this int; the offset from startReadObj is passed back to
		// endReadObj after it.
		taskID=stream.readInt();
		
		stream.endReadObj(_off1);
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

	protected override void execute()
	{
		hme.building.completeSpecialTask(taskID);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.taskID=0;
	}
}
