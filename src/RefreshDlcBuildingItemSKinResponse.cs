/*
 * Decodes a DLC id, a group id and an item id in that order, prints them as debug text and zeroes
 * them on release. Its execute calls no handler, so the values stay only in the fields.
 */
using ShineEngine;

/// <summary>
/// 刷新DLC建筑物SKin返回:auto buildByTool
/// </summary>
public class RefreshDlcBuildingItemSKinResponse:HGameResponse
{
	public const int dataID=15431;

	/** dlcId */
	public int dlcId;

	/** 组ID */
	public int groupID;

	/** itemID */
	public int itemID;

	public RefreshDlcBuildingItemSKinResponse()
	{
		_dataID=15431;
	}

	public override string getDataClassName()
	{
		return "RefreshDlcBuildingItemSKinResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		// The three ints arrive as dlcId, groupID, itemID. Reading them in another order would mix
		// up the values without any error.
		dlcId=stream.readInt();

		groupID=stream.readInt();

		itemID=stream.readInt();

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("dlcId"); writer.sb.Append(':'); writer.sb.Append(dlcId); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("groupID"); writer.sb.Append(':'); writer.sb.Append(groupID); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("itemID"); writer.sb.Append(':'); writer.sb.Append(itemID); writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		dlcId=0;

		groupID=0;

		itemID=0;
	}

	protected override void execute()
	{
	}
}
