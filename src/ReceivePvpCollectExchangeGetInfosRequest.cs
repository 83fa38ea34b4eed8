/*
 * Defines a request message with a single int function ID. create sets it on a pooled instance,
 * and toWriteBytesFull writes it in an object frame. toWriteDataString prints functionId:value,
 * and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// C->S 领取pvp采集兑换商店拉取信息
/// </summary>
public class ReceivePvpCollectExchangeGetInfosRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15966;
	
	/// <summary>
	/// 玩法编号id[key]
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 构造
	/// </summary>
	public ReceivePvpCollectExchangeGetInfosRequest()
	{
		_dataID=ReceivePvpCollectExchangeGetInfosRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "ReceivePvpCollectExchangeGetInfosRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The frame holds only functionId, so the body is one int after the base data.
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.functionId);
		
		stream.endWriteObj(_off_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		this.functionId=0;
		
    }
	
	public static ReceivePvpCollectExchangeGetInfosRequest create(int functionId)
	{
		// The cast throws if createRequest returns another type; the ID is stored exactly as
		// given.
		ReceivePvpCollectExchangeGetInfosRequest re=(ReceivePvpCollectExchangeGetInfosRequest)BytesControl.createRequest(ReceivePvpCollectExchangeGetInfosRequest.dataID);
		re.functionId=functionId;
		return re;
	}
}
