/*
 * Builds the request with data id 15905, which carries two ints, dlcId and itemID. create sets
 * both on an instance obtained from BytesControl.createRequest. toWriteBytesFull writes dlcId and
 * then itemID inside an object frame after the base content, toWriteDataString prints each on its
 * own line, and toRelease zeroes both.
 */
using ShineEngine;

/// <summary>
/// 购买Dlc建筑物物件皮肤(15905)
/// </summary>
public class BuyDlcBuildingItemSkinRequest:HGameRequest
{
	/** 活动ID */
	public int dlcId;
	
	/** 物品ID */
	public int itemID;
	
	
	public BuyDlcBuildingItemSkinRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "BuyDlcBuildingItemSkinRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// Both fields are plain ints, so their order in the stream is the only thing that tells
		// them apart. dlcId comes first, then itemID.
		stream.writeInt(dlcId);
		stream.writeInt(itemID);
		stream.endWriteObj(_pos);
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
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		dlcId=0;
		itemID=0;
	}
	
	public static BuyDlcBuildingItemSkinRequest create(int dlcId,int itemID)
	{
		// The cast requires BytesControl to return this class for id 15905.
		BuyDlcBuildingItemSkinRequest re=(BuyDlcBuildingItemSkinRequest)BytesControl.createRequest(BuyDlcBuildingItemSkinRequest.dataID);
		re.dlcId=dlcId;
		re.itemID=itemID;
		return re;
	}
	
	public const int dataID=15905;
}
