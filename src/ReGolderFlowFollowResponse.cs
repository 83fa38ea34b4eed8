/*
 * Carries the result of a follow bet: six ints read in declared order from the stream, printed as
 * name:value lines and zeroed on release. On execute the function id, player index, both coin
 * amounts and the turn count are passed to hme.goldenFlower.FollowResponse.
 */
using ShineEngine;

/** 刷新炸金花跟注结果(结果生效后的返回) */
public class ReGolderFlowFollowResponse : HGameResponse
{
	/** 功能id */
	public int functionID;
	/** 玩家 */
	public int playerIndex;
	/** 单项注 */
	public int baseCoin;
	/** 快速通道 总押注 */
	public int totalCoin;
	/** 激活项 */
	public int activeIndex;
	/** 回合数 */
	public int turnTimes;
	
	public ReGolderFlowFollowResponse()
	{
		_dataID=ReGolderFlowFollowResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReGolderFlowFollowResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		functionID=stream.readInt();
		
		playerIndex=stream.readInt();
		
		// baseCoin comes before totalCoin on the wire. Both are plain ints, so swapping the two
		// reads would exchange the amounts without any error.
		baseCoin=stream.readInt();
		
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
		writer.sb.Append("baseCoin");
		writer.sb.Append(':');
		writer.sb.Append(baseCoin);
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
		baseCoin=0;
		totalCoin=0;
		activeIndex=0;
		turnTimes=0;
	}
	
	protected override void execute()
	{
		// baseCoin is passed before totalCoin, the same order they are read in.
		hme.goldenFlower.FollowResponse(functionID, playerIndex, baseCoin, totalCoin, turnTimes);
	}
	
	public const int dataID=15493;
}
