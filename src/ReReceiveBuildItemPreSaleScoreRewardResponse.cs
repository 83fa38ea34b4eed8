/*
 * Carries functionID and successIndex for a claimed score reward. Both are read as ints in that
 * order, printed as "name:value" lines, zeroed on release, and passed to
 * hme.buildItemPreSale.OnReceiveReward in execute.
 */
using ShineEngine;

/// <summary>
///  领取积分奖励-推送
/// </summary>
public class ReReceiveBuildItemPreSaleScoreRewardResponse:HGameResponse
{
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	/// <summary>
	/// 完成领取的下标
	/// </summary>
	public int successIndex;

	/// <param name="dataID">dataID:15520</param>
	public const int dataID = 15520;

	public ReReceiveBuildItemPreSaleScoreRewardResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReReceiveBuildItemPreSaleScoreRewardResponse";
	}

	/** 读取字节流完整(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		functionID=stream.readInt();
		// successIndex is forwarded unchanged; no range check against any reward table happens
		// here.
		successIndex=stream.readInt();
		stream.endReadObj(_off1);
	}

	/** 写到数据流字符串(参数writer:数据流写出工具)*/
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("successIndex");
		writer.sb.Append(':');
		writer.sb.Append(successIndex);
		writer.writeEnter();
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Resetting to 0 keeps a pooled instance from carrying an earlier functionID or index into
		// its next use.
		functionID=0;
		successIndex=0;
	}
	
	protected override void execute()
	{
		hme.buildItemPreSale.OnReceiveReward(functionID,successIndex);
	}
	
}
