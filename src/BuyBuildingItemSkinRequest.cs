/*
 * Packs a dlcId and an itemID into one request. create obtains the instance for dataID from
 * BytesControl and sets both fields. toWriteBytesFull and toWriteDataString emit them in the same
 * order, and toRelease zeroes them.
 */
using ShineEngine;

/** 向服务器请求建筑，购买建筑系列 */
public class BuyBuildingItemSkinRequest:HGameRequest
{
	public int dlcId;
	
	/** 数据类型ID */
	public const int dataID=15818;
	
	/** 建筑系列ID */
	public int itemID;
	
	public BuyBuildingItemSkinRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "BuyBuildingItemSkinRequest";
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("dlcId");
		writer.sb.Append(':');
		writer.sb.Append(dlcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("itemID");
		writer.sb.Append(':');
		writer.sb.Append(itemID);
		writer.writeEnter();
		
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// dlcId is written before itemID, so a reader must take the two ints in this order.
		// Reordering these lines changes which value lands in which field.
		int _off1=stream.startWriteObj();
		stream.writeInt(dlcId);
		stream.writeInt(itemID);
		stream.endWriteObj(_off1);
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Both fields go back to zero after the base release, matching the state right after the
		// constructor.
		dlcId=0;
		itemID=0;
	}
	/** 创建 */
	public static BuyBuildingItemSkinRequest create(int dlcId,int itemID)
	{
		// The explicit cast throws InvalidCastException if createRequest returns an object of
		// another type for this dataID.
		BuyBuildingItemSkinRequest re=(BuyBuildingItemSkinRequest)BytesControl.createRequest(dataID);
		re.dlcId=dlcId;
		re.itemID=itemID;
		return re;
	}
}
