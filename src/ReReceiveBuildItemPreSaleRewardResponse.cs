/*
 * Decodes functionID and an isReceiveReward flag from the stream. execute passes only functionID
 * to hme.buildItemPreSale.ReceiveRewardRespones, so isReceiveReward is decoded, printed and reset
 * but not forwarded.
 */
using ShineEngine;

/// <summary>
///  推送打开界面结果
/// </summary>
public class ReReceiveBuildItemPreSaleRewardResponse:HGameResponse
{
	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	/// <param name="dataID">dataID:15500</param>
	public const int dataID = 15500;

	/// <summary>
	/// 是否需要显示领取按钮
	/// </summary>
	public bool isReceiveReward;

	public ReReceiveBuildItemPreSaleRewardResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReReceiveBuildItemPreSaleRewardResponse";
	}

	/** 读取字节流完整(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		functionID=stream.readInt();
		// The boolean follows functionID in the frame even though its field is declared after
		// dataID; declaration order has no effect on the stream order.
		isReceiveReward=stream.readBoolean();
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
		writer.sb.Append("isReceiveReward");
		writer.sb.Append(':');
		writer.sb.Append(isReceiveReward);
		writer.writeEnter();
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		// The flag is reset to false, so a pooled instance shows the default value if it is
		// printed before its next read.
		isReceiveReward=false;
	}

	protected override void execute()
	{
		hme.buildItemPreSale.ReceiveRewardRespones(functionID);
	}
}
