/*
 * Decodes the reply for claiming a stage reward in the new battle pass, holding a function id, a
 * stage id and a flag, and on execution forwards all three to OnReceiveStageReward on the
 * battlePassNewSeason handler. The flag is passed on unchanged, without checking its value here.
 * toWriteDataString dumps the three ints in read order, and toRelease zeroes them for reuse.
 */
using ShineEngine;

/// <summary>
/// 领取阶段奖励返回
/// </summary>
public class ReReceiveBattlePassNewGainStageRewardResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15674;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionId;
	/// <summary>
	/// 阶段id
	/// </summary>
	public int stageId;
	/// <summary>
	/// 1普通 2活动
	/// </summary>
	public int flag;
	
	public ReReceiveBattlePassNewGainStageRewardResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ReReceiveBattlePassNewGainStageRewardResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The wire order is functionId, stageId, flag; the dump and the dispatch arguments use the
		// same order.
		int _énum=stream.startReadObj();
		
		functionId=stream.readInt();
		
		stageId=stream.readInt();
		
		flag=stream.readInt();
		
		stream.endReadObj(_énum);
	}
	
	/// <summary>
	/// 写数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		
		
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
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId=0;
		
		this.stageId=0;
		
		this.flag=0;
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.battlePassNewSeason.OnReceiveStageReward(functionId,stageId,flag);
	}
}
