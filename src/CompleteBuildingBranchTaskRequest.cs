/*
 * Sends an id and an index in one request. create takes id first, and the byte and text writers
 * also emit id before index. toRelease clears both fields after the base release.
 */
using ShineEngine;

/** 完成分线任务 */
public class CompleteBuildingBranchTaskRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=15828;
	
	/// <summary>
	/// Declared before id, but every writer here emits id first, so the order of field declarations
	/// does not set the wire order.
	/// </summary>
	public int index;
	public int id;
	
	public CompleteBuildingBranchTaskRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "CompleteBuildingBranchTaskRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1=stream.startWriteObj();
		
		// id goes first and index second; swapping these lines changes what a reader decodes. For
		// example, create(10,3) writes 10 then 3.
		stream.writeInt(id);
		
		stream.writeInt(index);
		
		stream.endWriteObj(_off1);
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
		
		// Cleared in the same id-then-index order as the writers.
		id=0;
		
		
		index=0;
		
	}
	
	/** 创建 */
	public static CompleteBuildingBranchTaskRequest create(int id,int index)
	{
		CompleteBuildingBranchTaskRequest re=(CompleteBuildingBranchTaskRequest)BytesControl.createRequest(dataID);
		re.id=id;
		re.index=index;
		return re;
	}
}
