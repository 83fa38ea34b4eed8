/*
 * Decodes the reply for claiming special boxes in the pro battle pass, a function id and a box
 * count, and on execution forwards both to ReReceiveBattlePassProGainSpecialBoxReward on the
 * battlePassPro handler. The base class calls the read, dump, execute and release overrides, and
 * release zeroes both ints so the pooled instance starts clean.
 */
using ShineEngine;

/// <summary>
/// 领取宝箱奖励返回
/// </summary>
public class ReReceiveBattlePassProGainSpecialBoxRewardResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15689;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionId;
	/// <summary>
	/// 怨气宝箱的个数
	/// </summary>
	public int boxNum;
	
	public ReReceiveBattlePassProGainSpecialBoxRewardResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ReReceiveBattlePassProGainSpecialBoxRewardResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// Order matters: functionId is read before boxNum, matching the sender's write order
		// inside the object markers.
		int _énum=stream.startReadObj();
		
		functionId=stream.readInt();
		
		boxNum=stream.readInt();
		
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
		writer.sb.Append("boxNum");
		writer.sb.Append(':');
		writer.sb.Append(boxNum);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId=0;
		
		this.boxNum=0;
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.battlePassPro.ReReceiveBattlePassProGainSpecialBoxReward(functionId,boxNum);
	}
}
