using ShineEngine;

/// <summary>
///  拼图房间领取金币奖励返回
/// </summary>
public class ReReceivePuzzleGameGainRewardResponse : HGameResponse
{
	/// <summary>
	/// functionId
	/// </summary>
	public int functionId;
	/// <summary>
	/// 成功标志
	/// </summary>
	public bool successStatus;
	/// <summary>
	/// totalScore
	/// </summary>
	public int totalScore;
	/// <summary>
	/// 协议ID ReReceivePuzzleGameGainRewardResponse
	///  拼图房间领取金币奖励返回
	/// </summary>
	public const int dataID = 15481;

	public ReReceivePuzzleGameGainRewardResponse()
	{
		_dataID = ReReceivePuzzleGameGainRewardResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "ReReceivePuzzleGameGainRewardResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// startReadObj returns the object length that endReadObj takes, so the pair must enclose
		// every field read.
		int len = stream.startReadObj();

		// The wire order is functionId, successStatus, then totalScore. Moving any read misaligns
		// every field after it.
		functionId=stream.readInt();//int
		successStatus=stream.readBoolean();//boolean
		totalScore=stream.readInt();//int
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
		writer.sb.Append("successStatus");
		writer.sb.Append(':');
		writer.sb.Append(successStatus);//boolean
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("totalScore");
		writer.sb.Append(':');
		writer.sb.Append(totalScore);//int
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionId=0;
		successStatus=false;
		totalScore=0;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		// successStatus is passed through unchanged and execute always runs, so
		// ReceiveRequestedReward also sees the failure case.
		hme.puzzleGame.ReceiveRequestedReward(functionId,successStatus,totalScore);
	}
}
