/// <summary>
/// Request message sent under dataID with the same three ints in the same order as
/// ReceiveNewPveCommitPropsJoinActivityRequest: functionId, robotDataId, hardId. Only the dataID
/// tells the two apart. create assigns the fields, toWriteBytesFull encodes them, toWriteDataString
/// prints them, and toRelease zeroes them.
/// </summary>
public class ReceiveNewPveCommitPropsNextTurnRequest:HGameRequest
{
	/** 开服冲榜の提交道具下一期的请求  */
 public const int dataID=15998;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionId;

	/// <summary>
	/// 队长id
	/// </summary>
	public int robotDataId;

	/// <summary>
	/// 难度等级
	/// </summary>
	public int hardId;

	public ReceiveNewPveCommitPropsNextTurnRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "ReceiveNewPveCommitPropsNextTurnRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// The order functionId, robotDataId, hardId is the wire layout, so create(2, 40, 3) writes
		// 2, 40, 3 inside the object frame.
		stream.writeInt(functionId);
		stream.writeInt(robotDataId);
		stream.writeInt(hardId);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("functionId");writer.sb.Append(':');writer.sb.Append(functionId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("robotDataId");writer.sb.Append(':');writer.sb.Append(robotDataId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("hardId");writer.sb.Append(':');writer.sb.Append(hardId);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		robotDataId=0;
		hardId=0;
	}

	/** 构造 */
	public static ReceiveNewPveCommitPropsNextTurnRequest create(int functionId,int robotDataId,int hardId)
	{
		// The cast requires BytesControl to return an instance of this class for dataID; an object
		// of any other type makes C# throw InvalidCastException here.
		ReceiveNewPveCommitPropsNextTurnRequest re=(ReceiveNewPveCommitPropsNextTurnRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.robotDataId=robotDataId;
		re.hardId=hardId;
		return re;
	}

}
