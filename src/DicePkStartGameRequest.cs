/*
 * Sends the start of a dice battle round with a single funcId. create fills it on the instance
 * obtained for id 16094, toWriteBytesFull writes it in one object frame, and toRelease clears it
 * to 0.
 */
using ShineEngine;

/// <summary>
/// 骰子对战开始对局(16094)
/// </summary>
public class DicePkStartGameRequest:HGameRequest
{
	public const int dataID=16094;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	public DicePkStartGameRequest()
	{
		_dataID=16094;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DicePkStartGameRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		// This int is the only field after the base data. A new field would have to be added here,
		// in toWriteDataString, in toRelease and in create alike.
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
	public static DicePkStartGameRequest create(int funcId)
	{ 
		DicePkStartGameRequest re=(DicePkStartGameRequest)BytesControl.createRequest(16094);
		re.funcId=funcId;
		return re;
	}
}
