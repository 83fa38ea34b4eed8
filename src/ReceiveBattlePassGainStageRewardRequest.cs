/*
 * Carries three ints: functionId, stageId and flag. create sets them on an instance fetched from
 * BytesControl by dataID. Serialization, text output and release all walk the fields in that same
 * order, so the three methods stay in step.
 */
using ShineEngine;

public class ReceiveBattlePassGainStageRewardRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=15986;
	
	public int functionId;
	
	public int stageId;
	
	public int flag;
	
	public ReceiveBattlePassGainStageRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ReceiveBattlePassGainStageRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// All three ints go into one object block after the base bytes. For example, create(3,5,1)
		// writes 3, 5, 1 in that order.
		int _off1=stream.startWriteObj();
		stream.writeInt(functionId);
		stream.writeInt(stageId);
		stream.writeInt(flag);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Produces three lines; for create(3,5,1) they read "functionId:3", "stageId:5" and
		// "flag:1".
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
		// Every field returns to zero, the state the constructor leaves it in.
		functionId=0;
		stageId=0;
		flag=0;
	}
	
	/** 创建 */
	public static ReceiveBattlePassGainStageRewardRequest create(int functionId,int stageId,int flag)
	{
		// The arguments are stored as given; the cast fails with InvalidCastException if
		// createRequest yields another type for dataID.
		ReceiveBattlePassGainStageRewardRequest re=(ReceiveBattlePassGainStageRewardRequest)BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.stageId=stageId;
		re.flag=flag;
		return re;
	}
}
