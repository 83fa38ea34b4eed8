/*
 * Decodes a server message holding a function id and a reward id, and on execution hands both to
 * the refresh-loop-reward callback of the bingo handler. Reading, text dump, dispatch and release
 * follow the base class lifecycle, and toRelease zeroes both ints so the instance can be reused.
 */
using ShineEngine;

public class BingoRefreshLoopRewardResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15652;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 奖励id
	/// </summary>
	public int rewardId;
	
	public BingoRefreshLoopRewardResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "BingoRefreshLoopRewardResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// Field order on the wire is funcId then rewardId; swapping the reads would silently
		// exchange the two values.
		int _énum=stream.startReadObj();
		
		funcId=stream.readInt();
		
		rewardId=stream.readInt();
		
		stream.endReadObj(_énum);
	}
	
	/// <summary>
	/// 写数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardId");
		writer.sb.Append(':');
		writer.sb.Append(rewardId);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId=0;
		
		this.rewardId=0;
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.bingo.OnBingoRefreshLoopReward(funcId,rewardId);
	}
}
