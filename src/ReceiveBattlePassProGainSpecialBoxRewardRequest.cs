/*
 * Holds a single functionId. The static create fetches the instance from BytesControl by dataID
 * and fills it. The byte writer, the text writer and the release step each touch only that one
 * field, on top of the base class's work.
 */
using ShineEngine;

/** 领取战神船宝箱 */
public class ReceiveBattlePassProGainSpecialBoxRewardRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=16109;
	
	public int functionId;
	
	public ReceiveBattlePassProGainSpecialBoxRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBattlePassProGainSpecialBoxRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// The block carries one int after the base data. For example, create(5) writes 5.
		int _off1=stream.startWriteObj();
		stream.writeInt(functionId);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Prints "functionId:" followed by the value, e.g. "functionId:5", on a tab-indented line.
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Zeroed after the base release.
		functionId=0;
	}
	
	/** 创建 */
	public static ReceiveBattlePassProGainSpecialBoxRewardRequest create(int functionId)
	{
		// The cast depends on createRequest mapping dataID to this class and throws
		// InvalidCastException otherwise.
		ReceiveBattlePassProGainSpecialBoxRewardRequest re=(ReceiveBattlePassProGainSpecialBoxRewardRequest)BytesControl.createRequest(dataID);
		re.functionId=functionId;
		return re;
	}
}
