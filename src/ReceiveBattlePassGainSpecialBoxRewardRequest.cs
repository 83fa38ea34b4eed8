/*
 * Carries a functionId and a boxIndex. create obtains the instance registered under dataID and
 * fills both fields. toWriteBytesFull writes them after the base data, toWriteDataString lists
 * them as text lines, and toRelease returns them to zero.
 */
using ShineEngine;

public class ReceiveBattlePassGainSpecialBoxRewardRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=15973;
	
	public int functionId;
	
	public int boxIndex;
	
	public ReceiveBattlePassGainSpecialBoxRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBattlePassGainSpecialBoxRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// The order here, functionId then boxIndex, is the byte layout a reader has to follow. For
		// example, create(4,1) writes 4 then 1.
		int _off1=stream.startWriteObj();
		stream.writeInt(functionId);
		stream.writeInt(boxIndex);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Each value is printed as its own tab-indented "name:value" line, so create(4,1) yields
		// "functionId:4" and then "boxIndex:1".
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("boxIndex");
		writer.sb.Append(':');
		writer.sb.Append(boxIndex);
		writer.writeEnter();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Reset after the base release so no earlier values remain in the instance.
		functionId=0;
		boxIndex=0;
	}
	
	/** 创建 */
	public static ReceiveBattlePassGainSpecialBoxRewardRequest create(int functionId,int boxIndex)
	{
		ReceiveBattlePassGainSpecialBoxRewardRequest re=(ReceiveBattlePassGainSpecialBoxRewardRequest)BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.boxIndex=boxIndex;
		return re;
	}
}
