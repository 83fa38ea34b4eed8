using ShineEngine;

/// <summary>
///  刷新单个阵营的积分返回
/// </summary>
public class RefreshSinglePVPCampScoreResponse : HGameResponse
{
	/// <summary>
	/// 积分
	/// </summary>
	public int score;
	/// <summary>
	/// 协议ID RefreshSinglePVPCampScoreResponse
	///  刷新单个阵营的积分返回
	/// </summary>
	public const int dataID = 15461;

	public RefreshSinglePVPCampScoreResponse()
	{
		_dataID = RefreshSinglePVPCampScoreResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "RefreshSinglePVPCampScoreResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// The message carries only the score and no camp identifier.
		score=stream.readInt();//int
		stream.endReadObj(len);
	}

	///<summary>
	/// 写到数据流(用于根据dataString)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);//int
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Reset to 0 for reuse; a decoded score of 0 looks the same.
		score=0;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		hme.pvpCamp.onRefreshSinglePVPCampScore(score);
	}
}
