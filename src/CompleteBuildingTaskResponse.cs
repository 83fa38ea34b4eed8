/*
 * Decodes a task id and a task index sent by the server and passes them, in that order, to the
 * building handler's onCompleteBuildingTask. Reading, the debug text and release each handle id
 * before index.
 */
using ShineEngine;

/// <summary>
/// 完成购物街任务(桌子任务)(desc:策划配表|模块：件套制造和橱窗特殊横幅任务)
/// </summary>
public class CompleteBuildingTaskResponse:HGameResponse
{
	public const int dataID=15325;

	/// <summary>
	/// 任务id
	/// </summary>
	public int id;

	/// <summary>
	/// 任务index
	/// </summary>
	public int index;

	public CompleteBuildingTaskResponse()
	{
		_dataID=15325;
	}

	protected override void execute()
	{
		hme.building.onCompleteBuildingTask(id,index);
	}

	public override string getDataClassName()
	{
		return "CompleteBuildingTaskResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// id comes before index on the wire. Because both are ints, swapping these two reads would
		// silently exchange the values.
		id=stream.readInt();
		
		index=stream.readInt();
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.id=0;
		this.index=0;
	}
}
