/*
 * Decodes a dlc building-task completion from the server, made of a dlc id, a task id and a task
 * index, and forwards all three to the dlc handler's onCompleteBuildingTask on execute.
 * toWriteDataString and toRelease handle the same three fields.
 */
using ShineEngine;

/// <summary>
/// 接受完成购物街任务响应(desc:策划配表|模块：dlc系统)
/// </summary>
public class CompleteDlcBuildingTaskResponse:HGameResponse
{
	public const int dataID=15432;

	/// <summary>
	/// 任务index
	/// </summary>
	public int taskIndex;

	/// <summary>
	/// 任务ID
	/// </summary>
	public int taskId;

	public int dlcId;

	public CompleteDlcBuildingTaskResponse()
	{
		_dataID=15432;
	}

	public override string getDataClassName()
	{
		return "CompleteDlcBuildingTaskResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// The wire order is dlcId, taskId, taskIndex, which differs from the order the fields are
		// declared in; the reads follow the wire, not the declarations.
		dlcId=stream.readInt();
		
		taskId=stream.readInt();
		
		taskIndex=stream.readInt();
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("dlcId");
		writer.sb.Append(':');
		writer.sb.Append(dlcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("taskId");
		writer.sb.Append(':');
		writer.sb.Append(taskId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("taskIndex");
		writer.sb.Append(':');
		writer.sb.Append(taskIndex);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.dlcId=0;
		this.taskId=0;
		this.taskIndex=0;
	}

	protected override void execute()
	{
		hme.dlc.onCompleteBuildingTask(dlcId,taskId,taskIndex);
	}
}
