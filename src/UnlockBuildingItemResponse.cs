/*
 * Decodes an item id and a remaining-time integer for an unlocked buildable item, and passes them
 * to the building handler's onUnlockBuildingItem on execute, id first.
 */
using ShineEngine;

/// <summary>
/// 解锁可点击制造物品(desc:橱窗|可点击制造)
/// </summary>
public class UnlockBuildingItemResponse:HGameResponse
{
	public const int dataID=15425;

	/// <summary>
	/// 剩余时间
	/// </summary>
	public int limitTime;

	/// <summary>
	/// 物品ID
	/// </summary>
	public int id;

	public UnlockBuildingItemResponse()
	{
		_dataID=15425;
	}

	protected override void execute()
	{
		hme.building.onUnlockBuildingItem(id,limitTime);
	}

	public override string getDataClassName()
	{
		return "UnlockBuildingItemResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// id is read before limitTime even though limitTime is declared first; the body order is
		// what has to match the sender.
		id=stream.readInt();
		
		limitTime=stream.readInt();
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("limitTime");
		writer.sb.Append(':');
		writer.sb.Append(limitTime);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.id=0;
		this.limitTime=0;
	}
}
