using ShineEngine;

/// <summary>
///  收集兑换烹饪返回
/// </summary>
public class ReReceivePvpCollectExchangeCookingResponse : HGameResponse
{
	/// <summary>
	/// functionId
	/// </summary>
	public int functionId;
	/// <summary>
	/// 协议ID ReReceivePvpCollectExchangeCookingResponse
	///  收集兑换烹饪返回
	/// </summary>
	public const int dataID = 15527;
	/// <summary>
	/// num
	/// </summary>
	public int num;
	/// <summary>
	/// dishesId
	/// </summary>
	public int dishesId;

	public ReReceivePvpCollectExchangeCookingResponse()
	{
		_dataID = ReReceivePvpCollectExchangeCookingResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "ReReceivePvpCollectExchangeCookingResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// The wire order is functionId, dishesId, num, not the declaration order of num and
		// dishesId. The reads must follow the wire.
		functionId=stream.readInt();//int
		dishesId=stream.readInt();//int
		num=stream.readInt();//int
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
		writer.sb.Append("dishesId");
		writer.sb.Append(':');
		writer.sb.Append(dishesId);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);//int
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionId=0;
		// All three fields return to 0 for pool reuse.
		dishesId=0;
		num=0;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		// functionId is decoded and printed but not passed on. onCookingResponse receives dishesId
		// first, then num.
		hme.pvpCollectExchange.onCookingResponse(dishesId,num);
	}
}
