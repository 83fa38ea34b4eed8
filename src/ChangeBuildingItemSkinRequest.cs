/*
 * Builds the request with data id 15825, which carries three ints: floor, groupID and itemID.
 * create sets all three on an instance from BytesControl.createRequest. toWriteBytesFull writes
 * them in that order inside one object frame after the base content, toWriteDataString prints one
 * line per field in the same order, and toRelease zeroes them.
 */
using ShineEngine;

/// <summary>
/// 更换建筑物组内物件皮肤(15825)
/// </summary>
public class ChangeBuildingItemSkinRequest:HGameRequest
{
	/** 楼层 */
	public int floor;
	
	/** 组id */
	public int groupID;
	
	/** 物品ID */
	public int itemID;
	
	
	public ChangeBuildingItemSkinRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ChangeBuildingItemSkinRequest";
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		// Example: floor 2, groupID 5 and itemID 301 produce three indented lines, "floor:2",
		// "groupID:5" and "itemID:301".
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("floor");
		writer.sb.Append(':');
		writer.sb.Append(floor);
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
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// All three are ints, so any reordering of these writes silently changes which value lands
		// in which field.
		stream.writeInt(floor);
		stream.writeInt(groupID);
		stream.writeInt(itemID);
		stream.endWriteObj(_pos);
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		floor=0;
		groupID=0;
		itemID=0;
	}
	
	public static ChangeBuildingItemSkinRequest create(int floor,int groupID,int itemID)
	{
		// The cast succeeds only if BytesControl returns this class for id 15825.
		ChangeBuildingItemSkinRequest re=(ChangeBuildingItemSkinRequest)BytesControl.createRequest(ChangeBuildingItemSkinRequest.dataID);
		re.floor=floor;
		re.groupID=groupID;
		re.itemID=itemID;
		return re;
	}
	
	public const int dataID=15825;
}
