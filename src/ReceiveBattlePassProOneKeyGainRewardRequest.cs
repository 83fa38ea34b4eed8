/*
 * Sends one functionId. create obtains the instance registered under dataID from BytesControl and
 * sets it. toWriteBytesFull wraps the int in an object block after the base data,
 * toWriteDataString prints it, and toRelease zeroes it.
 */
using ShineEngine;

/** 一键领取战神船奖励 */
public class ReceiveBattlePassProOneKeyGainRewardRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=16111;
	
	public int functionId;
	
	public ReceiveBattlePassProOneKeyGainRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBattlePassProOneKeyGainRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// A single int between the block markers. For example, create(7) writes 7.
		int _off1=stream.startWriteObj();
		stream.writeInt(functionId);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Writes one tab-indented line such as "functionId:7".
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Cleared after the base release so the instance matches a newly constructed one.
		functionId=0;
	}
	
	/** 创建 */
	public static ReceiveBattlePassProOneKeyGainRewardRequest create(int functionId)
	{
		ReceiveBattlePassProOneKeyGainRewardRequest re=(ReceiveBattlePassProOneKeyGainRewardRequest)BytesControl.createRequest(dataID);
		re.functionId=functionId;
		return re;
	}
}
