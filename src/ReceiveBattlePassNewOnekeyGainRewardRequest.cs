/*
 * Sends a single functionId. create obtains the instance from BytesControl by dataID and sets it.
 * toWriteBytesFull writes it after the base data, toWriteDataString prints it, and toRelease
 * zeroes it.
 */
using ShineEngine;

public class ReceiveBattlePassNewOnekeyGainRewardRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=16100;
	
	public int functionId;
	
	public ReceiveBattlePassNewOnekeyGainRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBattlePassNewOnekeyGainRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// The one int is wrapped in an object block even though it is the only field. For example,
		// create(9) writes just 9 inside it.
		int _off1=stream.startWriteObj();
		stream.writeInt(functionId);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Yields one tab-indented line, "functionId:9" for create(9).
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
	public static ReceiveBattlePassNewOnekeyGainRewardRequest create(int functionId)
	{
		ReceiveBattlePassNewOnekeyGainRewardRequest re=(ReceiveBattlePassNewOnekeyGainRewardRequest)BytesControl.createRequest(dataID);
		re.functionId=functionId;
		return re;
	}
}
