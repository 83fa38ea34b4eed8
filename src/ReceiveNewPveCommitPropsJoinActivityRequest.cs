/// <summary>
/// Request message sent under dataID that carries functionId, robotDataId and hardId as ints.
/// create assigns them in that order, toWriteBytesFull encodes them in the same order after the
/// base fields, toWriteDataString prints one line for each, and toRelease zeroes all three.
/// </summary>
public class ReceiveNewPveCommitPropsJoinActivityRequest:HGameRequest
{
	/** 开服冲榜の提交道具参加活动请求  */
 public const int dataID=15997;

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

	public ReceiveNewPveCommitPropsJoinActivityRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "ReceiveNewPveCommitPropsJoinActivityRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// The wire order is functionId, robotDataId, hardId, matching create's parameters, so
		// create(2, 40, 3) writes 2, 40, 3 in sequence.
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

	/// <summary>
	/// All three fields go back to 0 after the base release.
	/// </summary>
	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		robotDataId=0;
		hardId=0;
	}

	/** 构造 */
	public static ReceiveNewPveCommitPropsJoinActivityRequest create(int functionId,int robotDataId,int hardId)
	{
		ReceiveNewPveCommitPropsJoinActivityRequest re=(ReceiveNewPveCommitPropsJoinActivityRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.robotDataId=robotDataId;
		re.hardId=hardId;
		return re;
	}

}
