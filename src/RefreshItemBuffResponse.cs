/*
 * Handles a refreshed item buff: it reads the item id as an int and the end time as a long, and
 * execute forwards both to hme.hrole.refreshItemBuff.
 */
using ShineEngine;

/// <summary>
/// 刷新道具buff结果(back)
/// </summary>
public class RefreshItemBuffResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15401;

	/** 道具的编号 */
	public int itemID;
	/** 结束（Auto模式）的时间，为0表示没有时间限制 */
	public long endTime;

	public RefreshItemBuffResponse()
	{
		_dataID=15401;
	}

	

	public override string getDataClassName()
	{
		return "RefreshItemBuffResponse";
	}
	
	protected override void execute()
	{
		hme.hrole.refreshItemBuff(itemID, endTime);
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		itemID=stream.readInt();

		// endTime is read as a long to match its 64-bit field. itemID must be read first because
		// that is the sender's order.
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
		// Both fields go back to 0 on release, and 0 for endTime reads as no time limit.
		itemID=0;
		endTime=0;
	}
}
