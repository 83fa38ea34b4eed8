/*
 * Reads a functionID and the current score as two ints, prints them for debugging, zeroes them on
 * pool release, and in execute passes both to hme.buildItemPreSale.OnBuyScore.
 */
using ShineEngine;

/// <summary>
///  购买分数推送
/// </summary>
public class ReReceiveBuildItemPreSaleBuyScoreResponse:HGameResponse
{
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	/// <summary>
	/// 当前分值数
	/// </summary>
	public int curScore;

	/// <param name="dataID">dataID:15519</param>
	public const int dataID = 15519;

	public ReReceiveBuildItemPreSaleBuyScoreResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReReceiveBuildItemPreSaleBuyScoreResponse";
	}

	/** 读取字节流完整(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		functionID=stream.readInt();
		// curScore is passed on exactly as read; no bounds or sign check is made here.
		curScore=stream.readInt();
		stream.endReadObj(_off1);
	}

	/** 写到数据流字符串(参数writer:数据流写出工具)*/
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("curScore");
		writer.sb.Append(':');
		writer.sb.Append(curScore);
		writer.writeEnter();
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Both fields are cleared, so a recycled instance holds no score from an earlier message.
		functionID=0;
		curScore=0;
	}
	
	protected override void execute()
	{
		hme.buildItemPreSale.OnBuyScore(functionID,curScore);
	}
	
}
