using ShineEngine;

/// <summary>
///  拼图房间拼完拼图成功推送
/// </summary>
public class ReReceivePuzzleGamePuzzlePictureResponse : HGameResponse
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
	/// 协议ID ReReceivePuzzleGamePuzzlePictureResponse
	///  拼图房间拼完拼图成功推送
	/// </summary>
	public const int dataID = 15534;

	public ReReceivePuzzleGamePuzzlePictureResponse()
	{
		_dataID = ReReceivePuzzleGamePuzzlePictureResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "ReReceivePuzzleGamePuzzlePictureResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// functionId is read before pictureId. Both are ints, so swapping them would still decode
		// without error, only with the values exchanged.
		functionId=stream.readInt();//int
		pictureId=stream.readInt();//int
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
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Both ids return to 0 so a reused instance holds no picture from the previous push.
		functionId=0;
		pictureId=0;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		hme.puzzleGame.FinishPuzzlePicture(functionId,pictureId);
	}
}
