/*
 * Decodes funcId and the hasUsd count for the excavate-reward feature, reading them in that order,
 * and forwards both to hme.excavateReward.ExcavateRewardRefreshUSD.
 */
using ShineEngine;

public class ExcavateRewardRefreshUSDResponse:HGameResponse
{
	
	
	
	
	
	
	public const int dataID=15661;
	/// <summary>
	/// 功能id(放开为1)
	/// </summary>
	public int funcId;
	/// <summary>
	/// 有多少次gem
	/// </summary>
	public int hasUsd;
	
	public ExcavateRewardRefreshUSDResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ExcavateRewardRefreshUSDResponse";
	}
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _subLen=stream.startReadObj();
		
		// The stream holds exactly two ints between startReadObj and endReadObj, in this order.
		funcId=stream.readInt();
		hasUsd=stream.readInt();
		
		stream.endReadObj(_subLen);
	}
	
	/// <summary>
	/// 写入数据字符串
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
		writer.sb.Append("hasUsd");
		writer.sb.Append(':');
		writer.sb.Append(hasUsd);
		writer.writeEnter();
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.excavateReward.ExcavateRewardRefreshUSD(funcId,hasUsd);
	}
	
	/// <summary>
	/// 回归默认数据
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Resetting to 0 keeps a reused instance from repeating an earlier count.
		base.toRelease(pool);
		funcId=0;
		hasUsd=0;
	}
}
