/*
 * Builds the request with data id 15906, which carries three ints: dlcId, groupID and itemID.
 * create fills them on an instance from BytesControl.createRequest. toWriteBytesFull writes them
 * in that order inside an object frame after the base content, toWriteDataString prints them one
 * per line, and toRelease resets all three to 0.
 */
using ShineEngine;

/// <summary>
/// 更换Dlc建筑物组内物件皮肤(15906)
/// </summary>
public class ChangeDlcBuildingItemSkinRequest:HGameRequest
{
	/** 活动建筑id */
	public int dlcId;
	
	/** 组id */
	public int groupID;
	
	/** 物品ID */
	public int itemID;
	
	
	public ChangeDlcBuildingItemSkinRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ChangeDlcBuildingItemSkinRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// Because the three fields share a type, the stream tells them apart only by position:
		// dlcId, then groupID, then itemID.
		stream.writeInt(dlcId);
		stream.writeInt(groupID);
		stream.writeInt(itemID);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		// Example: dlcId 4, groupID 1 and itemID 88 print as "dlcId:4", "groupID:1" and
		// "itemID:88", each on its own indented line.
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("dlcId");
		writer.sb.Append(':');
		writer.sb.Append(dlcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("groupID");
		writer.sb.Append(':');
		writer.sb.Append(groupID);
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
		groupID=0;
		itemID=0;
	}
	
	public static ChangeDlcBuildingItemSkinRequest create(int dlcId,int groupID,int itemID)
	{
		// The cast requires BytesControl to map id 15906 to this class.
		ChangeDlcBuildingItemSkinRequest re=(ChangeDlcBuildingItemSkinRequest)BytesControl.createRequest(ChangeDlcBuildingItemSkinRequest.dataID);
		re.dlcId=dlcId;
		re.groupID=groupID;
		re.itemID=itemID;
		return re;
	}
	
	public const int dataID=15906;
}
