/*
 * Defines a request message that carries a function ID and a material ID. create sets both on a
 * pooled instance, and toWriteBytesFull writes functionId then materialId. toWriteDataString
 * prints each as name:value, and toRelease resets both to 0.
 */
using ShineEngine;

/// <summary>
/// C->S 领取pvp采集兑换商店下兑换材料
/// </summary>
public class ReceivePvpCollectExchangeBuyMaterialRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15964;
	
	/// <summary>
	/// 玩法编号id
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 材料id
	/// </summary>
	public int materialId;
	
	/// <summary>
	/// 构造
	/// </summary>
	public ReceivePvpCollectExchangeBuyMaterialRequest()
	{
		_dataID=ReceivePvpCollectExchangeBuyMaterialRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "ReceivePvpCollectExchangeBuyMaterialRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// Both ints sit in one object frame in a fixed order; swapping them changes the byte
		// layout.
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.functionId);
		
		stream.writeInt(this.materialId);
		
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// The output follows the base class text with one tab-indented line per field, for example
	/// functionId:8 and then materialId:30.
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
		writer.sb.Append("materialId");
		writer.sb.Append(':');
		writer.sb.Append(materialId);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		this.functionId=0;
		
		// Cleared so the pool hands out an instance with no leftover material ID.
		this.materialId=0;
		
    }
	
	public static ReceivePvpCollectExchangeBuyMaterialRequest create(int functionId,int materialId)
	{
		ReceivePvpCollectExchangeBuyMaterialRequest re=(ReceivePvpCollectExchangeBuyMaterialRequest)BytesControl.createRequest(ReceivePvpCollectExchangeBuyMaterialRequest.dataID);
		re.functionId=functionId;
		re.materialId=materialId;
		return re;
	}
}
