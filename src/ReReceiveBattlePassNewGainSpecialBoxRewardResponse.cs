/*
 * Decodes the reply for claiming a special box reward in the new battle pass, a function id and a
 * box index, and on execution passes them to OnReceiveSpecialReward on the battlePassNewSeason
 * handler. The base class calls read, dump, execute and release in turn, and release zeroes both
 * ints so a reused instance starts clean.
 */
using ShineEngine;

/// <summary>
/// 领取宝箱奖励返回
/// </summary>
public class ReReceiveBattlePassNewGainSpecialBoxRewardResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15673;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionId;
	/// <summary>
	/// 宝箱index
	/// </summary>
	public int boxIndex;
	
	public ReReceiveBattlePassNewGainSpecialBoxRewardResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ReReceiveBattlePassNewGainSpecialBoxRewardResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The reads must keep the sender's order, functionId then boxIndex, between the object
		// start and end markers.
		int _énum=stream.startReadObj();
		
		functionId=stream.readInt();
		
		boxIndex=stream.readInt();
		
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
		writer.sb.Append("boxIndex");
		writer.sb.Append(':');
		writer.sb.Append(boxIndex);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		// Zero stands for the released state; a stale boxIndex would otherwise leak into the next
		// use of a reused instance.
		this.functionId=0;
		
		this.boxIndex=0;
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.battlePassNewSeason.OnReceiveSpecialReward(functionId,boxIndex);
	}
}
