/*
 * Decodes a task id and a task index from the server, shows them as two debug lines, and zeroes
 * both on release; the layout matches CompleteBuildingTaskResponse, with id before index.
 */
using ShineEngine;

/// <summary>
/// 接受购物街任务(desc:购物街|功能模块：探索任务)
/// </summary>
public class RefreshBuildingBranchTaskResponse:HGameResponse
{
	public const int dataID=15383;

	/// <summary>
	/// 任务id
	/// </summary>
	public int id;

	/// <summary>
	/// 任务index
	/// </summary>
	public int index;

	public RefreshBuildingBranchTaskResponse()
	{
		_dataID=15383;
	}

	public override string getDataClassName()
	{
		return "RefreshBuildingBranchTaskResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// Both values are ints, so the wire order of id then index is the only thing that tells
		// them apart.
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

	protected override void execute()
	{
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.id=0;
		this.index=0;
	}
}
