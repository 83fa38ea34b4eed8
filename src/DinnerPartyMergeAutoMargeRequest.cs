/*
 * Asks for the automatic merge on the dinner-party board and carries only funcId. create fills it
 * on the instance obtained for id 16060, toWriteBytesFull writes it inside one object frame, and
 * toRelease returns it to 0.
 */
using ShineEngine;

/// <summary>
/// 获取晚宴合成玩法自动合成查找棋盘请求(16060)
/// </summary>
public class DinnerPartyMergeAutoMargeRequest:HGameRequest
{
	public const int dataID=16060;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	public DinnerPartyMergeAutoMargeRequest()
	{
		_dataID=16060;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		// The returned string is a literal copy of the class name, not derived from the type, so a
		// rename must update it by hand.
		return "DinnerPartyMergeAutoMargeRequest";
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
	public static DinnerPartyMergeAutoMargeRequest create(int funcId)
	{ 
		DinnerPartyMergeAutoMargeRequest re=(DinnerPartyMergeAutoMargeRequest)BytesControl.createRequest(16060);
		re.funcId=funcId;
		return re;
	}
}
