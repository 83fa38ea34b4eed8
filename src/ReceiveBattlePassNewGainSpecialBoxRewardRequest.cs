/*
 * Holds a functionId and a boxIndex, with the same layout as the other box-reward request but
 * under its own dataID. create fetches the instance from BytesControl and sets both fields.
 * Writing, printing and releasing all handle functionId before boxIndex.
 */
using ShineEngine;

public class ReceiveBattlePassNewGainSpecialBoxRewardRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=16098;
	
	public int functionId;
	
	public int boxIndex;
	
	public ReceiveBattlePassNewGainSpecialBoxRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBattlePassNewGainSpecialBoxRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// The block holds functionId then boxIndex. For example, create(6,2) writes 6 and then 2.
		int _off1=stream.startWriteObj();
		stream.writeInt(functionId);
		stream.writeInt(boxIndex);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Prints one tab-indented "name:value" line per field, using the field names as labels.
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
		// Zeroed after the base release.
		functionId=0;
		boxIndex=0;
	}
	
	/** 创建 */
	public static ReceiveBattlePassNewGainSpecialBoxRewardRequest create(int functionId,int boxIndex)
	{
		ReceiveBattlePassNewGainSpecialBoxRewardRequest re=(ReceiveBattlePassNewGainSpecialBoxRewardRequest)BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.boxIndex=boxIndex;
		return re;
	}
}
