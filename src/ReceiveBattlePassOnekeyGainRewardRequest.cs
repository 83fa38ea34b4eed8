/*
 * Holds one functionId. create sets it on the object fetched from BytesControl for dataID.
 * toWriteBytesFull emits it after the base data inside an object block, toWriteDataString prints
 * it, and toRelease clears it back to zero.
 */
using ShineEngine;

/** 一键领取战令奖励（废弃） */
public class ReceiveBattlePassOnekeyGainRewardRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=15992;
	
	public int functionId;
	
	public ReceiveBattlePassOnekeyGainRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBattlePassOnekeyGainRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// Only functionId lies between the block markers. For example, create(12) writes the
		// single int 12.
		int _off1=stream.startWriteObj();
		stream.writeInt(functionId);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Adds the line "functionId:12" for create(12), tab-indented by the writer.
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Reset so that a released instance matches one straight from the constructor.
		functionId=0;
	}
	
	/** 创建 */
	public static ReceiveBattlePassOnekeyGainRewardRequest create(int functionId)
	{
		ReceiveBattlePassOnekeyGainRewardRequest re=(ReceiveBattlePassOnekeyGainRewardRequest)BytesControl.createRequest(dataID);
		re.functionId=functionId;
		return re;
	}
}
