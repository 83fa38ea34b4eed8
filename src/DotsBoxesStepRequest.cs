/*
 * Sends one move in the dots-and-boxes game: the line's x/y indices, its orientation, whose turn
 * it is, and functionID. create fills all five on the instance obtained for id 15940.
 * toWriteBytesFull writes them, and toWriteDataString prints them in the same order. toRelease
 * resets the ints to 0 and the flags to false.
 */
using ShineEngine;

/// <summary>
/// 点线成方的游戏请求走一步(15940)
/// </summary>
public class DotsBoxesStepRequest:HGameRequest
{
	public const int dataID=15940;

	/// <summary>
	/// 线的y下标
	/// </summary>
	public int y;

	/// <summary>
	/// 线的x下标
	/// </summary>
	public int x;

	/// <summary>
	/// 线垂直还是水平
	/// </summary>
	public bool isHorizontal;

	/// <summary>
	/// 当前回合是否是玩家
	/// </summary>
	public bool turnIsPlayer;

	/// <summary>
	/// This field is written first in the stream, ahead of the flags and coordinates.
	/// </summary>
	public int functionID;

	public DotsBoxesStepRequest()
	{
		_dataID=15940;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DotsBoxesStepRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		// The write order is functionID, turnIsPlayer, isHorizontal, x, y, which is the reverse of
		// the field declarations. Reordering the declarations leaves the bytes unchanged, but
		// reordering these writes does not. For example, create(5, true, false, 2, 3) writes 5,
		// true, false, 2, 3.
		stream.writeInt(functionID);//functionID

		stream.writeBoolean(turnIsPlayer);//turnIsPlayer

		stream.writeBoolean(isHorizontal);//isHorizontal

		stream.writeInt(x);//x

		stream.writeInt(y);//y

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

	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		turnIsPlayer=false;
		isHorizontal=false;
		x=0;
		y=0;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DotsBoxesStepRequest create(int functionID,bool turnIsPlayer,bool isHorizontal,int x,int y)
	{ 
		DotsBoxesStepRequest re=(DotsBoxesStepRequest)BytesControl.createRequest(15940);
		re.functionID=functionID;
		re.turnIsPlayer=turnIsPlayer;
		re.isHorizontal=isHorizontal;
		re.x=x;
		re.y=y;
		return re;
	}
}
