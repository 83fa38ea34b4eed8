/*
 * Builds the request with data ID 16090, which carries funcId and taskId. create fills both on an
 * instance from BytesControl.createRequest, and toWriteBytesFull frames them with funcId first.
 * toWriteDataString prints each as a name:value line, and toRelease puts both back to 0.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class PersonalAdventureResidentTaskGotRewardRequest:HGameRequest
{
	public const int dataID=16090;
	
	public int funcId;
	
	public int taskId;
	
	public PersonalAdventureResidentTaskGotRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "PersonalAdventureResidentTaskGotRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// Exactly two ints go between startWriteObj and endWriteObj: funcId, then taskId.
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.funcId);

		//int
		stream.writeInt(this.taskId);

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
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//int
		this.funcId=0;

		//int
		this.taskId=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static PersonalAdventureResidentTaskGotRewardRequest create(int funcId,int taskId)
	{
		// Arguments are assigned by name, so create(3, 8) gives funcId 3 and taskId 8.
		PersonalAdventureResidentTaskGotRewardRequest re=(PersonalAdventureResidentTaskGotRewardRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.taskId=taskId;
		return re;
	}
}
