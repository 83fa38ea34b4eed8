/*
 * Starts a dots-and-boxes game with a single functionID. create fills it on the instance obtained
 * for id 15931, toWriteBytesFull writes it within one object frame, and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 开始点线成方玩法(15931)
/// </summary>
public class StartPlayDotsBoxesRequest:HGameRequest
{
	public const int dataID=15931;

	/// <summary>
	/// functionID
	/// </summary>
	public int functionID;

	public StartPlayDotsBoxesRequest()
	{
		_dataID=15931;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "StartPlayDotsBoxesRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.writeInt(functionID);//functionID

		stream.endWriteObj(_ref);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();

	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static StartPlayDotsBoxesRequest create(int functionID)
	{ 
		// This field is named functionID, as in the step request, rather than funcId as in most
		// other requests. Either way the value is a single int written after the base data.
		StartPlayDotsBoxesRequest re=(StartPlayDotsBoxesRequest)BytesControl.createRequest(15931);
		re.functionID=functionID;
		return re;
	}
}
