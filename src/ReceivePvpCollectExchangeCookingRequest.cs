/*
 * Defines a request message that carries a function ID, a dish ID and a count. create fills all
 * three on a pooled instance, and toWriteBytesFull writes them in that order. toWriteDataString
 * prints each as a labeled line, and toRelease zeroes them.
 */
using ShineEngine;

/// <summary>
/// C->S 领取pvp采集兑换商店下兑换菜品
/// </summary>
public class ReceivePvpCollectExchangeCookingRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15965;
	
	/// <summary>
	/// 玩法编号id
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 菜品id
	/// </summary>
	public int dishesId;
	
	/// <summary>
	/// 数量
	/// </summary>
	public int num;
	
	/// <summary>
	/// 构造
	/// </summary>
	public ReceivePvpCollectExchangeCookingRequest()
	{
		_dataID=ReceivePvpCollectExchangeCookingRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "ReceivePvpCollectExchangeCookingRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.functionId);
		
		stream.writeInt(this.dishesId);
		
		// num is written last as a plain int. For example, create(2,15,3) gives a body of 2, 15,
		// 3, and this order is the byte layout.
		stream.writeInt(this.num);
		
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
		
		writer.writeTabs();
		writer.sb.Append("dishesId");
		writer.sb.Append(':');
		writer.sb.Append(dishesId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		this.functionId=0;
		
		this.dishesId=0;
		
		// All three fields go back to 0, so a reused instance carries no old count.
		this.num=0;
		
    }
	
	public static ReceivePvpCollectExchangeCookingRequest create(int functionId,int dishesId,int num)
	{
		// num is stored as given, with no lower or upper bound applied here.
		ReceivePvpCollectExchangeCookingRequest re=(ReceivePvpCollectExchangeCookingRequest)BytesControl.createRequest(ReceivePvpCollectExchangeCookingRequest.dataID);
		re.functionId=functionId;
		re.dishesId=dishesId;
		re.num=num;
		return re;
	}
}
