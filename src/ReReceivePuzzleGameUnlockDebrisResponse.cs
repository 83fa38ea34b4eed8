using ShineEngine;

/// <summary>
///  拼图房间解锁碎片推送
/// </summary>
public class ReReceivePuzzleGameUnlockDebrisResponse : HGameResponse
{
	/// <summary>
	/// functionId
	/// </summary>
	public int functionId;
	/// <summary>
	/// pictureId
	/// </summary>
	public int pictureId;
	/// <summary>
	/// debrisId
	/// </summary>
	public int debrisId;
	/// <summary>
	/// 协议ID ReReceivePuzzleGameUnlockDebrisResponse
	///  拼图房间解锁碎片推送
	/// </summary>
	public const int dataID = 15482;

	public ReReceivePuzzleGameUnlockDebrisResponse()
	{
		_dataID = ReReceivePuzzleGameUnlockDebrisResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "ReReceivePuzzleGameUnlockDebrisResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// The wire order is functionId, pictureId, debrisId, all ints. A swap would decode
		// silently with wrong values, so this order must match the sender.
		functionId=stream.readInt();//int
		pictureId=stream.readInt();//int
		debrisId=stream.readInt();//int
		stream.endReadObj(len);
	}

	///<summary>
	/// 写到数据流(用于根据dataString)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("pictureId");
		writer.sb.Append(':');
		writer.sb.Append(pictureId);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("debrisId");
		writer.sb.Append(':');
		// The debug dump lists the fields in the same order they are read.
		writer.sb.Append(debrisId);//int
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionId=0;
		pictureId=0;
		debrisId=0;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		// All three ids reach the module together. The debris is named by the full set, not by
		// debrisId alone.
		hme.puzzleGame.ReceiveUnlockDebris(functionId,pictureId,debrisId);
	}
}
