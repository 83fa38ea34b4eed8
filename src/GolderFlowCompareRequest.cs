/*
 * Builds the request to compare hands against another player in the card game. It carries a
 * function id, the sender's seat index and the target's seat index. create takes an instance from
 * BytesControl by dataID and fills all three ints. The byte writer and the text dump both follow
 * declaration order: functionID, playerIndex, beComparePlayerIndex.
 */
using ShineEngine;

/// <summary>
/// 请求比牌（fia炸金花）
/// </summary>
public class GolderFlowCompareRequest:HGameRequest
{
	public const int dataID=15941;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	/// <summary>
	/// 自己的玩家序号
	/// </summary>
	public int playerIndex;

	/// <summary>
	/// 被比牌的玩家序号
	/// </summary>
	public int beComparePlayerIndex;

	public GolderFlowCompareRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "GolderFlowCompareRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(functionID);//功能id

		stream.writeInt(playerIndex);//自己的玩家序号

		// Both indices are plain ints, so the receiver can tell them apart only by position: the
		// sender's index comes second and the target's third.
		stream.writeInt(beComparePlayerIndex);//被比牌的玩家序号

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
		writer.sb.Append("beComparePlayerIndex");
		writer.sb.Append(':');
		writer.sb.Append(beComparePlayerIndex);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		playerIndex=0;
		beComparePlayerIndex=0;
	}

	/// <summary>
	/// 创建实例(请求比牌)
	/// </summary>
	public static GolderFlowCompareRequest create(int functionID,int playerIndex,int beComparePlayerIndex)
	{
		// For functionID 3, playerIndex 0 and beComparePlayerIndex 2, the stream gets the ints 3,
		// 0 and 2 in that order after the base fields.
		GolderFlowCompareRequest request=(GolderFlowCompareRequest)BytesControl.createRequest(dataID);
		request.functionID=functionID;
		request.playerIndex=playerIndex;
		request.beComparePlayerIndex=beComparePlayerIndex;
		return request;
	}
}
