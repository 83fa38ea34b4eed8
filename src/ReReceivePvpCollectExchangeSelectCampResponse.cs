using ShineEngine;

/// <summary>
///  收集兑换选择阵营返回
/// </summary>
public class ReReceivePvpCollectExchangeSelectCampResponse : HGameResponse
{
	/// <summary>
	/// functionId
	/// </summary>
	public int functionId;
	/// <summary>
	/// 协议ID ReReceivePvpCollectExchangeSelectCampResponse
	///  收集兑换选择阵营返回
	/// </summary>
	public const int dataID = 15529;
	/// <summary>
	/// 0 left 1 right
	/// </summary>
	public int campType;

	public ReReceivePvpCollectExchangeSelectCampResponse()
	{
		_dataID = ReReceivePvpCollectExchangeSelectCampResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "ReReceivePvpCollectExchangeSelectCampResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		functionId=stream.readInt();//int
		// Per its own doc, campType is 0 for left and 1 for right. No range check happens here.
		campType=stream.readInt();//int
		stream.endReadObj(len);
	}

	///<summary>
	/// 写到数据流(用于根据dataString)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("campType");
		writer.sb.Append(':');
		writer.sb.Append(campType);//int
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionId=0;
		// After release campType is 0, which reads as left.
		campType=0;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		// Only campType reaches the module. functionId is still read to keep the stream aligned
		// and shows in the debug dump.
		hme.pvpCollectExchange.onSelectingCampResponse(campType);
	}
}
