/*
 * Request that carries one int task id. create sets id on an instance obtained for dataID, and the
 * byte writer emits it as the only int in the object frame. The text form prints id:value, and
 * toRelease resets it to 0.
 */
using ShineEngine;

public class ResetDiaryDailyTaskRequest:HGameRequest
{
	public const int dataID=15886;

	/** 任务id */
	public int id;

	public ResetDiaryDailyTaskRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ResetDiaryDailyTaskRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.writeInt(id);
		
		stream.endWriteObj(_pos);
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

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		id=0;
	}
		
	/** 构造 */
	public static ResetDiaryDailyTaskRequest create(int id)
	{
		// The instance is looked up by dataID and cast before id is assigned.
		ResetDiaryDailyTaskRequest re=(ResetDiaryDailyTaskRequest)BytesControl.createRequest(dataID);

		re.id=id;
		
		return re;
	}
}
