/*
 * Reports the end of a game round. It reads a function id and a win flag, dumps and clears them,
 * and on execute calls hme.goldenFlower.GameEnd.
 */
using ShineEngine;

/** 刷新炸金花结果 */
public class RefreshGolderFlowResultResponse : HGameResponse
{
	/** 功能ID */
	public int functionID;
	/** 是否胜利 */
	public bool isWin;
	
	public RefreshGolderFlowResultResponse()
	{
		_dataID=RefreshGolderFlowResultResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "RefreshGolderFlowResultResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		functionID=stream.readInt();
		
		// The win flag follows the id as one boolean, and it prints as True or False.
		isWin=stream.readBoolean();
		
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
		writer.sb.Append("isWin");
		writer.sb.Append(':');
		writer.sb.Append(isWin);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		functionID=0;
		isWin=false;
	}
	
	protected override void execute()
	{
		// GameEnd is called with the win flag alone.
		hme.goldenFlower.GameEnd(isWin);
	}
	
	public const int dataID=15495;
}
