/*
 * Decodes the result of striking an egg: function id, hit index, click index and total score.
 * execute passes them, in read order, to hme.smashEgg.refreshSmashEgg.
 */
using ShineEngine;

/// <summary>
/// 刷新扭蛋
/// </summary>
public class RefreshSmashEggResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15484;
	/**活动功能id**/
	public int functionID;
	/**点击索引**/
	public int clickIndex;
	/**总得分**/
	public int totalScore;
	/**命中索引**/
	public int hitIndex;
	public RefreshSmashEggResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "RefreshSmashEggResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		functionID=stream.readInt();
		
		// hitIndex is read before clickIndex, although it is declared after it. Both are ints, so
		// a swapped read would pass silently with the two values exchanged.
		hitIndex=stream.readInt();
		
		clickIndex=stream.readInt();
		
		totalScore=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// The dump uses the read order as well, so hitIndex appears above clickIndex.
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("hitIndex");
		writer.sb.Append(':');
		writer.sb.Append(hitIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("clickIndex");
		writer.sb.Append(':');
		writer.sb.Append(clickIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("totalScore");
		writer.sb.Append(':');
		writer.sb.Append(totalScore);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// All four ints go back to 0 after the base release.
		functionID=0;
		hitIndex=0;
		clickIndex=0;
		totalScore=0;
	}
	
	protected override void execute() {
		hme.smashEgg.refreshSmashEgg(functionID, hitIndex, clickIndex, totalScore);
	}
}
