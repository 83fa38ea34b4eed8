/*
 * Opens the flower shop and carries only funcId. create fills it on the instance obtained for id
 * 16054, toWriteBytesFull writes it inside one object frame, and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 打开花店(16054)
/// </summary>
public class DreamFloristOpenRequest:HGameRequest
{
	public const int dataID=16054;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	public DreamFloristOpenRequest()
	{
		_dataID=16054;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DreamFloristOpenRequest";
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
		// The debug text adds one tab-indented line after the base text: funcId, a colon and its
		// value.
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
	public static DreamFloristOpenRequest create(int funcId)
	{ 
		DreamFloristOpenRequest re=(DreamFloristOpenRequest)BytesControl.createRequest(16054);
		re.funcId=funcId;
		return re;
	}
}
