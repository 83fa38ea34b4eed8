/*
 * Decodes a smash-egg score update, a function id followed by the score as two ints. The values go
 * into public fields that the dump prints and the release resets to 0.
 */
using ShineEngine;

/// <summary>
/// 刷新扭蛋分数
/// </summary>
public class RefreshSmashEggScoreResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15486;
	/**活动功能id**/
	public int functionID;
	/**分数**/
	public int score;
	public RefreshSmashEggScoreResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "RefreshSmashEggScoreResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The offset from startReadObj is given back to endReadObj once both ints are read, which
		// closes this class's part of the stream.
		int _off1=stream.startReadObj();
		
		functionID=stream.readInt();
		
		score=stream.readInt();
		
		stream.endReadObj(_off1);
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
	
	protected override void execute() {

	}
}
