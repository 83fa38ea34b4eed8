/*
 * Decodes the reply to claiming a DIY-collect final reward. It copies success into the local
 * receivedFinalReward flag for funcId and dispatches an event carrying funcId and success. The
 * fields are read as funcId then success and are zeroed on release.
 */
using ShineEngine;

/// <summary>
/// 领取最终奖励返回(关联:13607)
/// </summary>
public class DIYCollectReceivedRewardResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15607;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 是否成功
	/// </summary>
	public bool success;
	
	public DIYCollectReceivedRewardResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DIYCollectReceivedRewardResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		funcId=stream.readInt();
		
		success=stream.readBoolean();
		
		stream.endReadObj(_startPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("success");
		writer.sb.Append(':');
		writer.sb.Append(success);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		funcId=0;
		success=false;
	}
	
	protected override void execute()
	{
		DiyCollectData data = hme.diyCollect.getHPartData().funcDataMap.get(funcId);
		if(null != data)
		{
			// A failure sets the flag to false rather than leaving it unchanged. A missing entry
			// only skips this write, and the event is still sent.
			data.receivedFinalReward = success;
		}
		me.dispatch(GameEventType.LotteryDiyReceivedFinalReward,new object[]{funcId,success});
	}
}
