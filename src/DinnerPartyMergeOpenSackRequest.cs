/*
 * Requests opening a sack in the dinner-party merge mode with only funcId. create fills it on the
 * instance obtained for id 16063, toWriteBytesFull writes it within one object frame, and
 * toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 晚宴合成玩法打开袋子(16063)
/// </summary>
public class DinnerPartyMergeOpenSackRequest:HGameRequest
{
	public const int dataID=16063;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	public DinnerPartyMergeOpenSackRequest()
	{
		_dataID=16063;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DinnerPartyMergeOpenSackRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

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
	public static DinnerPartyMergeOpenSackRequest create(int funcId)
	{ 
		// The cast requires that createRequest(16063) yields this type, which ties this number to
		// dataID and to the constructor's _dataID.
		DinnerPartyMergeOpenSackRequest re=(DinnerPartyMergeOpenSackRequest)BytesControl.createRequest(16063);
		re.funcId=funcId;
		return re;
	}
}
