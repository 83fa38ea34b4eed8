/*
 * Updates a gashapon score. It reads a function id and a score, prints both as name:value lines,
 * and zeroes them on release. On execute it passes them to hme.gashapon.onRefreshGashaponScore.
 */
using ShineEngine;

/** 刷新扭蛋积分 */
public class RefreshGashaponScoreResponse : HGameResponse
{
	/** 功能ID */
	public int functionID;
	/** 积分数 */
	public int score;
	
	public RefreshGashaponScoreResponse()
	{
		_dataID=RefreshGashaponScoreResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "RefreshGashaponScoreResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		functionID=stream.readInt();
		
		// score is whatever int the stream holds; no range check happens here, so zero or negative
		// values reach the handler as they are.
		score=stream.readInt();
		
		stream.endReadObj(_objLen);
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
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		functionID=0;
		score=0;
	}
	
	protected override void execute()
	{
		hme.gashapon.onRefreshGashaponScore(functionID, score);
	}
	
	public const int dataID=15464;
}
