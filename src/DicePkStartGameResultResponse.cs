/*
 * Decodes a dice PK start-game result with a function id and a robot level id and, on execute,
 * forwards both to hme.dicePK.OnStartGameResponse. Reading, the text dump and release all handle
 * the two ints in the same order: funcId, then robotLevelId.
 */
using ShineEngine;

/// <summary>
/// 骰子PK开始游戏结果
/// </summary>
public class DicePkStartGameResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15666;

	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 机器人等级id
	/// </summary>
	public int robotLevelId;

	public DicePkStartGameResultResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "DicePkStartGameResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// Both fields are plain ints read between startReadObj and endReadObj, and the size value
		// returned by the first call is passed back unchanged to the second.
		int _sizeLen=stream.startReadObj();

		funcId=stream.readInt();

		robotLevelId=stream.readInt();

		stream.endReadObj(_sizeLen);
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
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.funcId=0;
		this.robotLevelId=0;
	}

	protected override void execute()
	{
		hme.dicePK.OnStartGameResponse(funcId,robotLevelId);
	}
}
