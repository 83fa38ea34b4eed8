/*
 * Carries a player's drop result in one game function: the function id, player index, activeIndex
 * and turnTimes. The fields are dumped as name:value lines and zeroed on release. On execute the
 * function id and player index are passed to hme.goldenFlower.PackResponse.
 */
using ShineEngine;

/** 刷新炸金花放弃结果 (结果生效后的返回) */
public class ReGolderFlowDropResponse : HGameResponse
{
	/** 功能id */
	public int functionID;
	/** 玩家 */
	public int playerIndex;
	/** 回合数 */
	public int turnTimes;
	/** 激活项 */
	public int activeIndex;
	
	public ReGolderFlowDropResponse()
	{
		_dataID=ReGolderFlowDropResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReGolderFlowDropResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		functionID=stream.readInt();
		
		playerIndex=stream.readInt();
		
		// activeIndex is read before turnTimes, the reverse of the field declarations; the stream
		// order, not the declaration order, must be kept.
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
		
		// The dump follows the read order, so activeIndex precedes turnTimes here as well.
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
		activeIndex=0;
		turnTimes=0;
	}
	
	protected override void execute()
	{
		hme.goldenFlower.PackResponse(functionID, playerIndex);
	}
	
	public const int dataID=15492;
}
