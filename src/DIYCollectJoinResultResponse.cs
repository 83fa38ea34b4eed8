/*
 * Decodes the server's reply to joining a DIY-collect play. On success it clears the local
 * final-reward flag for that function and raises an update event; on failure it does nothing. The
 * fields are filled by toReadBytesFull, printed by toWriteDataString and reset by toRelease, and
 * execute applies them.
 */
using ShineEngine;

/// <summary>
/// 购买玩法返回(关联:13605)
/// </summary>
public class DIYCollectJoinResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15605;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 是否成功
	/// </summary>
	public bool success;
	
	public DIYCollectJoinResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DIYCollectJoinResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// Fields must be read in the server's order, funcId then success, or both values misalign.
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
		if(success)
		{
			// A missing entry for funcId only skips the flag reset, and the update event below is
			// still dispatched.
			DiyCollectData data = hme.diyCollect.getHPartData().funcDataMap.get(funcId);
			if(null != data)
			{
				data.receivedFinalReward = false;
			}
			
			me.dispatch(GameEventType.LotteryDiyInformationUpdate,funcId);
		}
	}
}
