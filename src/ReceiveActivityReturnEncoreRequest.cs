/*
 * Builds the client request that claims a return-event reward, identified by activity id and
 * function id. create sets both fields on an instance obtained from BytesControl. toWriteBytesFull
 * sends activityID first and functionID second, toWriteDataString lists them, and toRelease zeroes
 * them.
 */
using ShineEngine;

/// <summary>
/// 领取回归活动奖励请求(ExecuteActivityRequest)
/// </summary>
public class ReceiveActivityReturnEncoreRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15962;

	/** 活动id */
	public int activityID;
	/** id */
	public int functionID;

	public ReceiveActivityReturnEncoreRequest()
	{
		_dataID=15962;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ReceiveActivityReturnEncoreRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		// Swapping these two writes would make the receiver read the ids in reverse, since both
		// are plain ints; for example, create(5,2) must send 5 and then 2.
		stream.writeInt(activityID);

		stream.writeInt(functionID);

		stream.endWriteObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("activityID");
		writer.sb.Append(':');
		writer.sb.Append(activityID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Both ids are reset, so no earlier activity id can leak into a reused request.
		activityID=0;
		functionID=0;
	}

	/** 设置数据 */
	public static ReceiveActivityReturnEncoreRequest create(int activityID,int functionID)
	{
		ReceiveActivityReturnEncoreRequest re=(ReceiveActivityReturnEncoreRequest)BytesControl.createRequest(dataID);
		re.activityID=activityID;
		re.functionID=functionID;
		return re;
	}
}
