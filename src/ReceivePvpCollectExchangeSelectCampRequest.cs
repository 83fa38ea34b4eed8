/*
 * Defines a request message that carries a function ID and a camp type. create sets both on a
 * pooled instance, and toWriteBytesFull writes functionId then campType. toWriteDataString prints
 * each as name:value, and toRelease resets both to 0.
 */
using ShineEngine;

/// <summary>
/// C->S 领取pvp采集兑换商店选阵营
/// </summary>
public class ReceivePvpCollectExchangeSelectCampRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15967;
	
	/// <summary>
	/// 玩法编号id
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 阵营类型
	/// </summary>
	public int campType;
	
	/// <summary>
	/// 构造
	/// </summary>
	public ReceivePvpCollectExchangeSelectCampRequest()
	{
		_dataID=ReceivePvpCollectExchangeSelectCampRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "ReceivePvpCollectExchangeSelectCampRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// functionId comes before campType inside the frame. This order is the byte layout, so
		// reordering changes what the bytes mean.
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.functionId);
		
		stream.writeInt(this.campType);
		
		stream.endWriteObj(_off_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Each field gets a tab-indented line after the base class text, for example functionId:6
		// and campType:1.
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("campType");
		writer.sb.Append(':');
		writer.sb.Append(campType);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		this.functionId=0;
		
		// Reset so a pooled instance does not keep the previous camp type.
		this.campType=0;
		
    }
	
	public static ReceivePvpCollectExchangeSelectCampRequest create(int functionId,int campType)
	{
		ReceivePvpCollectExchangeSelectCampRequest re=(ReceivePvpCollectExchangeSelectCampRequest)BytesControl.createRequest(ReceivePvpCollectExchangeSelectCampRequest.dataID);
		re.functionId=functionId;
		re.campType=campType;
		return re;
	}
}
