/*
 * Builds the request with data ID 16089, which carries taskId, funcId and arg. create takes
 * funcId, taskId and arg in that order. The byte writer, the text dump and toRelease follow this
 * same order, not the declaration order.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class PersonalAdventureResidentTaskAccelerateRequest:HGameRequest
{
	public const int dataID=16089;
	
	public int taskId;
	
	public int funcId;
	
	public int arg;
	
	public PersonalAdventureResidentTaskAccelerateRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "PersonalAdventureResidentTaskAccelerateRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The bytes inside the frame run funcId, taskId, arg. taskId is declared first but written
		// second, so these writes set the layout.
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.funcId);

		//int
		stream.writeInt(this.taskId);

		//int
		stream.writeInt(this.arg);

		stream.endWriteObj(_sizePos_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("taskId");
		writer.sb.Append(':');
		writer.sb.Append(taskId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("arg");
		writer.sb.Append(':');
		writer.sb.Append(arg);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//int
		this.funcId=0;

		//int
		this.taskId=0;

		//int
		this.arg=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static PersonalAdventureResidentTaskAccelerateRequest create(int funcId,int taskId,int arg)
	{
		// create(4, 12, 1) sets funcId 4, taskId 12 and arg 1, and toWriteBytesFull would then
		// emit 4, 12, 1 in that order.
		PersonalAdventureResidentTaskAccelerateRequest re=(PersonalAdventureResidentTaskAccelerateRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.taskId=taskId;
		re.arg=arg;
		return re;
	}
}
