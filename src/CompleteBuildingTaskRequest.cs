/*
 * Builds the request with data id 15829, which carries two ints, id and args. create sets both on
 * an instance from BytesControl.createRequest. toWriteBytesFull writes id and then args inside an
 * object frame after the base content, toWriteDataString prints them on separate lines, and
 * toRelease sets both to 0.
 */
using ShineEngine;

/// <summary>
/// 完成建筑物任务请求(15829)
/// </summary>
public class CompleteBuildingTaskRequest:HGameRequest
{
	/** 任务id */
	public int id;
	
	/** 参数 */
	public int args=-1;
	
	
	/// <summary>
	/// A newly constructed instance has args at -1 from its field initializer until create or the
	/// caller assigns it.
	/// </summary>
	public CompleteBuildingTaskRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "CompleteBuildingTaskRequest";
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
		writer.sb.Append("args");
		writer.sb.Append(':');
		writer.sb.Append(args);
		writer.writeEnter();
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// id precedes args in the stream; both are ints, so only their order distinguishes them.
		stream.writeInt(id);
		stream.writeInt(args);
		stream.endWriteObj(_pos);
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		id=0;
		args=0;
	}
	
	public static CompleteBuildingTaskRequest create(int id,int args)
	{
		CompleteBuildingTaskRequest re=(CompleteBuildingTaskRequest)BytesControl.createRequest(CompleteBuildingTaskRequest.dataID);
		re.id=id;
		re.args=args;
		return re;
	}
	
	public const int dataID=15829;
}
