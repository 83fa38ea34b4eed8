/*
 * Decodes an item id and a long end time for a time-limited buildable item and passes both to the
 * building handler's refreshBuildingItemLimitTime on execute. The debug text and release cover the
 * same two fields.
 */
using ShineEngine;

/// <summary>
/// 刷新可点击制造限时物品结束时间(desc:橱窗|可点击制造)
/// </summary>
public class RefreshBuildingItemLimitTimeResponse:HGameResponse
{
	public const int dataID=15496;

	/// <summary>
	/// 制造物品ID
	/// </summary>
	public int itemID;

	/// <summary>
	/// 结束时间
	/// </summary>
	public long endTime;

	public RefreshBuildingItemLimitTimeResponse()
	{
		_dataID=15496;
	}

	public override string getDataClassName()
	{
		return "RefreshBuildingItemLimitTimeResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// itemID is read with readInt and endTime with readLong, in that order; changing either
		// call or the order would misalign the rest of the body.
		itemID=stream.readInt();
		
		endTime=stream.readLong();
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("itemID");
		writer.sb.Append(':');
		writer.sb.Append(itemID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("endTime");
		writer.sb.Append(':');
		writer.sb.Append(endTime);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.itemID=0;
		this.endTime=0;
	}

	protected override void execute()
	{
		hme.building.refreshBuildingItemLimitTime(itemID,endTime);
	}
}
