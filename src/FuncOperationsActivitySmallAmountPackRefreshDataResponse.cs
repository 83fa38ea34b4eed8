/*
 * Decodes a small-amount gift pack update for an operations activity. It reads the main function
 * id and a second int stored in canBuyPackIndex, and execute passes both to
 * hme.operationsActivity1.UpdateSmallAmountGiftPack. The debug output prints both values.
 */
using System;
using ShineEngine;

/// <summary>
/// 业务1小额礼包刷新(s->c)
/// </summary>
public class FuncOperationsActivitySmallAmountPackRefreshDataResponse : HGameResponse
{
	public const int dataID=15531;

	///<summary>
	/// 主功能id
	///</summary>
	public int mainFunctionId;

	///<summary>
	/// 刷新数据
	///</summary>
	public int canBuyPackIndex;

	public FuncOperationsActivitySmallAmountPackRefreshDataResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "FuncOperationsActivitySmallAmountPackRefreshDataResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		mainFunctionId=stream.readInt();//Client接收服务器--主功能id
		// This second int of the frame must follow mainFunctionId to match the server's write
		// order.
		canBuyPackIndex=stream.readInt();//Client接收服务器--刷新数据
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("mainFunctionId"); writer.sb.Append(':'); writer.sb.Append(mainFunctionId); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("canBuyPackIndex"); writer.sb.Append(':'); writer.sb.Append(canBuyPackIndex); writer.writeEnter();
	}

	/** 执行 */
	protected override void execute()
	{
		hme.operationsActivity1.UpdateSmallAmountGiftPack(mainFunctionId,canBuyPackIndex);
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		mainFunctionId=0;
		// Both fields reset to 0 after the base release has run.
		canBuyPackIndex=0;
	}
}
