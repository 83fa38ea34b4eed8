/*
 * Carries functionId, stageId and flag under dataID. create fills all three on the instance
 * BytesControl returns for that ID. toWriteBytesFull, toWriteDataString and toRelease each process
 * the fields in declaration order, so adding a field means changing all three methods and create
 * together.
 */
using ShineEngine;

public class ReceiveBattlePassNewGainStageRewardRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=16099;
	
	public int functionId;
	
	public int stageId;
	
	public int flag;
	
	public ReceiveBattlePassNewGainStageRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBattlePassNewGainStageRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// Field order here is the wire order. For example, create(8,2,0) writes 8, 2, 0 inside one
		// object block.
		int _off1=stream.startWriteObj();
		stream.writeInt(functionId);
		stream.writeInt(stageId);
		stream.writeInt(flag);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Text lines mirror the byte order; create(8,2,0) prints "functionId:8", "stageId:2" and
		// "flag:0".
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("stageId");
		writer.sb.Append(':');
		writer.sb.Append(stageId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("flag");
		writer.sb.Append(':');
		writer.sb.Append(flag);
		writer.writeEnter();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// All three go back to zero, matching a freshly constructed instance.
		functionId=0;
		stageId=0;
		flag=0;
	}
	
	/** 创建 */
	public static ReceiveBattlePassNewGainStageRewardRequest create(int functionId,int stageId,int flag)
	{
		// The cast throws InvalidCastException if createRequest returns something other than this
		// class for dataID.
		ReceiveBattlePassNewGainStageRewardRequest re=(ReceiveBattlePassNewGainStageRewardRequest)BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.stageId=stageId;
		re.flag=flag;
		return re;
	}
}
