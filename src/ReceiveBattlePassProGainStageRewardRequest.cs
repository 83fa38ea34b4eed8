/*
 * Carries functionId, stageId and flag. create fills them on the object BytesControl supplies for
 * dataID. All three are written in declaration order to both the byte stream and the text form,
 * and toRelease resets them in the same order.
 */
using ShineEngine;

/** 领取战神船阶段或者周任务奖励 */
public class ReceiveBattlePassProGainStageRewardRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=16110;
	
	public int functionId;
	
	public int stageId;
	
	public int flag;
	
	public ReceiveBattlePassProGainStageRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBattlePassProGainStageRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// Fields follow the base bytes inside one block in the order functionId, stageId, flag.
		// For example, create(2,9,1) writes 2, 9, 1.
		int _off1=stream.startWriteObj();
		stream.writeInt(functionId);
		stream.writeInt(stageId);
		stream.writeInt(flag);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// For create(2,9,1) the output gains "functionId:2", "stageId:9" and "flag:1" on separate
		// lines.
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
		// Every field goes back to zero after the base release.
		functionId=0;
		stageId=0;
		flag=0;
	}
	
	/** 创建 */
	public static ReceiveBattlePassProGainStageRewardRequest create(int functionId,int stageId,int flag)
	{
		// Arguments are copied into the fields as given, with no range checks here.
		ReceiveBattlePassProGainStageRewardRequest re=(ReceiveBattlePassProGainStageRewardRequest)BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.stageId=stageId;
		re.flag=flag;
		return re;
	}
}
