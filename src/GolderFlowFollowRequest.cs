/*
 * Builds the request to call a bet in the card game, carrying a function id, the sender's seat
 * index and a flag for a doubled call. create takes the instance from BytesControl by dataID and
 * sets all three fields. The byte writer and the text dump both emit functionID, then playerIndex,
 * then isDouble.
 */
using ShineEngine;

/// <summary>
/// 请求跟注（fia炸金花）
/// </summary>
public class GolderFlowFollowRequest:HGameRequest
{
	public const int dataID=15944;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	/// <summary>
	/// 是否是翻倍跟注
	/// </summary>
	public bool isDouble;

	/// <summary>
	/// 玩家序号
	/// </summary>
	public int playerIndex;

	public GolderFlowFollowRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "GolderFlowFollowRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(functionID);//功能id

		stream.writeInt(playerIndex);//玩家序号

		// The bool goes last even though it is declared second, so the receiver reads two ints and
		// then a boolean.
		stream.writeBoolean(isDouble);//是否是翻倍跟注

		stream.endWriteObj(_pos);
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
		writer.sb.Append("playerIndex");
		writer.sb.Append(':');
		writer.sb.Append(playerIndex);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isDouble");
		writer.sb.Append(':');
		writer.sb.Append(isDouble);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		playerIndex=0;
		// isDouble returns to false on release, so a reused request defaults to an ordinary call.
		isDouble=false;
	}

	/// <summary>
	/// 创建实例(请求跟注)
	/// </summary>
	public static GolderFlowFollowRequest create(int functionID,int playerIndex,bool isDouble)
	{
		GolderFlowFollowRequest request=(GolderFlowFollowRequest)BytesControl.createRequest(dataID);
		request.functionID=functionID;
		request.playerIndex=playerIndex;
		request.isDouble=isDouble;
		return request;
	}
}
