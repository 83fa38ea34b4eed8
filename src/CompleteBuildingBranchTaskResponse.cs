/*
 * Decodes a server message with a single task id, renders it as an 'id:value' debug line, and
 * zeroes it on release.
 */
using ShineEngine;

/// <summary>
/// 接受完成购物街任务响应(desc:购物街|功能模块：探索任务)
/// </summary>
public class CompleteBuildingBranchTaskResponse:HGameResponse
{
	public const int dataID=15324;

	/// <summary>
	/// 任务ID
	/// </summary>
	public int id;

	public CompleteBuildingBranchTaskResponse()
	{
		_dataID=15324;
	}

	public override string getDataClassName()
	{
		return "CompleteBuildingBranchTaskResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// id is the sole int in the object body, read between startReadObj and endReadObj.
		id=stream.readInt();
		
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
	}

	protected override void execute()
	{
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.id=0;
	}
}
