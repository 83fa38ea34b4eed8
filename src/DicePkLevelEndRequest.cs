/*
 * Reports the end of a dice battle round with three values: funcId, robotLevelId and an isWin
 * flag. create fills them on the instance obtained for id 16093. toWriteBytesFull writes the two
 * ints and then the flag within one object frame, and toWriteDataString prints them in the same
 * order. toRelease resets them to 0 and false.
 */
using ShineEngine;

/// <summary>
/// 骰子对战普通对局结束(16093)
/// </summary>
public class DicePkLevelEndRequest:HGameRequest
{
	public const int dataID=16093;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	/// <summary>
	/// 对局ID
	/// </summary>
	public int robotLevelId;

	/// <summary>
	/// 是否胜利
	/// </summary>
	public bool isWin;

	public DicePkLevelEndRequest()
	{
		_dataID=16093;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DicePkLevelEndRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.writeInt(funcId);//funcId

		stream.writeInt(robotLevelId);//robotLevelId

		// A loss is sent as false, which is also the default and the value toRelease leaves
		// behind, so a request that never has isWin set reports a loss.
		stream.writeBoolean(isWin);//isWin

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

		writer.writeTabs();
		writer.sb.Append("robotLevelId");
		writer.sb.Append(':');
		writer.sb.Append(robotLevelId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isWin");
		writer.sb.Append(':');
		writer.sb.Append(isWin);
		writer.writeEnter();

	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		robotLevelId=0;
		isWin=false;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DicePkLevelEndRequest create(int funcId,int robotLevelId,bool isWin)
	{ 
		DicePkLevelEndRequest re=(DicePkLevelEndRequest)BytesControl.createRequest(16093);
		re.funcId=funcId;
		re.robotLevelId=robotLevelId;
		re.isWin=isWin;
		return re;
	}
}
