/*
 * Carries the result of a comparison between two players in one game function. It reads seven
 * values in declared order, prints each as a tabbed name:value line, and zeroes them on release.
 * On execute it hands the function id, both player indexes, the win flag and totalCoin to
 * hme.goldenFlower.CompareResponse.
 */
using ShineEngine;

/** 刷新炸金花比大小结果 (结果生效后的返回) */
public class ReGolderFlowCompareResponse : HGameResponse
{
	/** 功能id */
	public int functionID;
	/** 玩家 */
	public int playerIndex;
	/** 被比较玩家 */
	public int beComparePlayerIndex;
	/** 是否胜利 */
	public bool isWin;
	/** 快速通道 总押注 */
	public int totalCoin;
	/** 激活项 */
	public int activeIndex;
	/** 回合数 */
	public int turnTimes;
	
	public ReGolderFlowCompareResponse()
	{
		_dataID=ReGolderFlowCompareResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReGolderFlowCompareResponse";
	}
		
	/// <summary>
	/// The order of reads here defines the wire layout, and the debug dump below follows the same
	/// order.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		functionID=stream.readInt();
		
		playerIndex=stream.readInt();
		
		beComparePlayerIndex=stream.readInt();
		
		// The win flag is a single boolean between the player indexes and totalCoin; moving this
		// read would shift every later read.
		isWin=stream.readBoolean();
		
		totalCoin=stream.readInt();
		
		activeIndex=stream.readInt();
		
		turnTimes=stream.readInt();
		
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
		writer.sb.Append("playerIndex");
		writer.sb.Append(':');
		writer.sb.Append(playerIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("beComparePlayerIndex");
		writer.sb.Append(':');
		writer.sb.Append(beComparePlayerIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isWin");
		writer.sb.Append(':');
		// StringBuilder.Append of a bool writes True or False, so a win prints as isWin:True.
		writer.sb.Append(isWin);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("totalCoin");
		writer.sb.Append(':');
		writer.sb.Append(totalCoin);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("activeIndex");
		writer.sb.Append(':');
		writer.sb.Append(activeIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("turnTimes");
		writer.sb.Append(':');
		writer.sb.Append(turnTimes);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		functionID=0;
		playerIndex=0;
		beComparePlayerIndex=0;
		isWin=false;
		totalCoin=0;
		activeIndex=0;
		turnTimes=0;
	}
	
	protected override void execute()
	{
		hme.goldenFlower.CompareResponse(functionID, playerIndex, beComparePlayerIndex, isWin, totalCoin);
	}
	
	public const int dataID=15494;
}
