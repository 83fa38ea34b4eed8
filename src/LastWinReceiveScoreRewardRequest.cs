/*
 * Sends a function id and a score index. create fills both on an instance obtained from
 * BytesControl by dataID. toWriteBytesFull writes functionID and then scoreIndex inside an object
 * block, toWriteDataString prints one line per field, and toRelease zeroes both.
 */
using ShineEngine;

/// <summary>
/// 猜词领取积分奖励请求(gameID:103)(BaseSendSMethod
/// </summary>
public class LastWinReceiveScoreRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15946;
	
	/// <summary>
	/// 玩法id
	/// </summary>
	public int functionID;
	/// <summary>
	/// 领取积分索引
	/// </summary>
	public int scoreIndex;
	
	public LastWinReceiveScoreRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "LastWinReceiveScoreRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The order is functionID then scoreIndex. For example, create(8,1) writes 8 and then 1,
		// and the reader must read them in the same order.
		stream.writeInt(functionID);//functionID
		stream.writeInt(scoreIndex);//scoreIndex
		stream.endWriteObj(__contentPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		// The two fields come out as separate indented lines, for example "functionID:8" and
		// "scoreIndex:1".
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("scoreIndex");
		writer.sb.Append(':');
		writer.sb.Append(scoreIndex);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Both values return to 0 when the object goes back to the pool.
		functionID=0;
		scoreIndex=0;
	}
	
	public static LastWinReceiveScoreRewardRequest create(int functionID,int scoreIndex)
	{
		LastWinReceiveScoreRewardRequest re=(LastWinReceiveScoreRewardRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		re.scoreIndex=scoreIndex;
		return re;
	}
}
