/*
 * Decodes a server message holding a single task id, passes it to the building handler's
 * acceptSpecialTask on execute, writes it as a 'taskID:value' debug line, and zeroes it on
 * release.
 */
using ShineEngine;

/// <summary>
/// 接受玩家特殊促销市集任务(desc:策划配表|模块：件套制造和橱窗特殊横幅任务)
/// </summary>
public class AcceptSpecialBuildingTaskResponse:HGameResponse
{
	public const int dataID=15314;

	/// <summary>
	/// 任务ID
	/// </summary>
	public int taskID;

	public AcceptSpecialBuildingTaskResponse()
	{
		_dataID=15314;
	}

	public override string getDataClassName()
	{
		return "AcceptSpecialBuildingTaskResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The offset from startReadObj is handed back to endReadObj, which closes the object's
		// read around the one int.
		int _off1=stream.startReadObj();
		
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
		hme.building.acceptSpecialTask(taskID);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.taskID=0;
	}
}
