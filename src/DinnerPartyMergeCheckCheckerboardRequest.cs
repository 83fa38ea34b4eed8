/*
 * Asks for a board check in the dinner-party merge mode and carries only funcId. create fills it
 * on the instance obtained for id 16059, toWriteBytesFull writes it inside one object frame, and
 * toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 获取晚宴合成玩法检查棋盘请求(16059)
/// </summary>
public class DinnerPartyMergeCheckCheckerboardRequest:HGameRequest
{
	public const int dataID=16059;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	public DinnerPartyMergeCheckCheckerboardRequest()
	{
		_dataID=16059;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DinnerPartyMergeCheckCheckerboardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		// The int returned by startWriteObj is handed back to endWriteObj, so every write for this
		// object's fields has to sit between those two calls.
		int _ref=stream.startWriteObj();

		stream.writeInt(funcId);//funcId

		stream.endWriteObj(_ref);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();

	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DinnerPartyMergeCheckCheckerboardRequest create(int funcId)
	{ 
		DinnerPartyMergeCheckCheckerboardRequest re=(DinnerPartyMergeCheckCheckerboardRequest)BytesControl.createRequest(16059);
		re.funcId=funcId;
		return re;
	}
}
