/*
 * Holds one step of a replayed dots-and-boxes game. It carries the scores, the edge placed (x, y
 * and whether it is horizontal), whose turn it is and whether the game is still running. The
 * fields are decoded, printed and reset, but execute has an empty body, so handling this message
 * changes no state.
 */
using ShineEngine;

/// <summary>
/// 重玩执行的返回(关联:13588)
/// </summary>
public class ReDotsBoxesStepResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15488;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionID;
	
	/// <summary>
	/// 机器人分值
	/// </summary>
	public int curRobotScore;
	
	/// <summary>
	/// Read second, between score and curRobotScore, so the wire order differs from the declaration
	/// order.
	/// </summary>
	public int curScore;
	
	/// <summary>
	/// 分值
	/// </summary>
	public int score;
	
	/// <summary>
	/// 坐标y
	/// </summary>
	public int y;
	
	/// <summary>
	/// 坐标x
	/// </summary>
	public int x;
	
	/// <summary>
	/// 是否是水平的
	/// </summary>
	public bool isHorizontal;
	
	/// <summary>
	/// 是否在进行
	/// </summary>
	public bool isRunning;
	
	/// <summary>
	/// 是否是玩家回合
	/// </summary>
	public bool turnIsPlayer;
	
	public ReDotsBoxesStepResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReDotsBoxesStepResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The wire order is functionID, score, curScore, curRobotScore, turnIsPlayer,
		// isHorizontal, x, y, isRunning. Reading in any other order misaligns every later field.
		int _startPos=stream.startReadObj();
		
		functionID=stream.readInt();
		
		score=stream.readInt();
		
		curScore=stream.readInt();
		
		curRobotScore=stream.readInt();
		
		turnIsPlayer=stream.readBoolean();
		
		isHorizontal=stream.readBoolean();
		
		// x is read before y, the opposite of their declaration order.
		x=stream.readInt();
		
		y=stream.readInt();
		
		isRunning=stream.readBoolean();
		
		stream.endReadObj(_startPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curScore");
		writer.sb.Append(':');
		writer.sb.Append(curScore);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curRobotScore");
		writer.sb.Append(':');
		writer.sb.Append(curRobotScore);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("turnIsPlayer");
		writer.sb.Append(':');
		writer.sb.Append(turnIsPlayer);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isHorizontal");
		writer.sb.Append(':');
		writer.sb.Append(isHorizontal);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("x");
		writer.sb.Append(':');
		writer.sb.Append(x);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("y");
		writer.sb.Append(':');
		writer.sb.Append(y);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isRunning");
		writer.sb.Append(':');
		writer.sb.Append(isRunning);
		writer.writeEnter();
	}
	
	/// <summary>
	/// Every field returns to 0 or false, so a reused instance carries no values from the last
	/// step.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		functionID=0;
		score=0;
		curScore=0;
		curRobotScore=0;
		turnIsPlayer=false;
		isHorizontal=false;
		x=0;
		y=0;
		isRunning=false;
	}
	
	protected override void execute()
	{
		
	}
}
