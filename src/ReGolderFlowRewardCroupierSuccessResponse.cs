/*
 * Reports a successful banner reward claim. It decodes one function id inside an object frame,
 * prints it, and resets it on release. On execute it calls
 * hme.goldenFlower.RewardCroupierResponse.
 */
using ShineEngine;

/** 领取横幅奖励成功返回 */
public class ReGolderFlowRewardCroupierSuccessResponse : HGameResponse
{
	/** 功能ID */
	public int functionID;
	
	public ReGolderFlowRewardCroupierSuccessResponse()
	{
		_dataID=ReGolderFlowRewardCroupierSuccessResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReGolderFlowRewardCroupierSuccessResponse";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		functionID=stream.readInt();
		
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
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		functionID=0;
	}
	
	protected override void execute()
	{
		// No decoded value is passed; the handler is called with an empty argument list.
		hme.goldenFlower.RewardCroupierResponse();
	}
	
	public const int dataID=15497;
}
