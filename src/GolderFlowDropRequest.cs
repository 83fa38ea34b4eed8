/*
 * Builds the request to fold in the card game, carrying a function id and the sender's seat index.
 * create fetches the instance from BytesControl by dataID and sets both ints, which go out as
 * functionID then playerIndex.
 */
using ShineEngine;

/// <summary>
/// 请求弃牌（fia炸金花）
/// </summary>
public class GolderFlowDropRequest:HGameRequest
{
	public const int dataID=15943;

	/// <summary>
	/// 玩家序号
	/// </summary>
	public int playerIndex;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	public GolderFlowDropRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "GolderFlowDropRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// functionID is written first even though playerIndex is declared first, and
		// toWriteDataString keeps the same order as the bytes.
		stream.writeInt(functionID);//功能id

		stream.writeInt(playerIndex);//玩家序号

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
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		// Both ints go back to 0 on release, so a reused request reads as seat 0 until create sets
		// it again.
		playerIndex=0;
	}

	/// <summary>
	/// 创建实例(请求弃牌)
	/// </summary>
	public static GolderFlowDropRequest create(int functionID,int playerIndex)
	{
		GolderFlowDropRequest request=(GolderFlowDropRequest)BytesControl.createRequest(dataID);
		request.functionID=functionID;
		request.playerIndex=playerIndex;
		return request;
	}
}
