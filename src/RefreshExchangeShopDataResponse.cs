/*
 * Decodes one exchange-shop entry update: function ID, item ID, exchange count and exchange time,
 * read in that order. execute updates the exchange-shop tool picked by functionID, then dispatches
 * event 463 with functionID and id, then refreshes red point 26.
 */
using ShineEngine;

public class RefreshExchangeShopDataResponse : HGameResponse
{
	/** 功能ID */
	public int functionID;
	/** 商品ID */
	public int id;
	/** 已交换数量 */
	public int times;
	/** 交换时间 */
	public long exchangeTime;

	public const int dataID = 15398;

	public RefreshExchangeShopDataResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshExchangeShopDataResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		functionID=stream.readInt();

		id=stream.readInt();

		times=stream.readInt();

		exchangeTime=stream.readLong();

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("times");
		writer.sb.Append(':');
		writer.sb.Append(times);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("exchangeTime");
		writer.sb.Append(':');
		writer.sb.Append(exchangeTime);
		writer.writeEnter();
	}

	protected override void execute()
	{
		// The tool is looked up by functionID, so the data lands in the tool for that function.
		// refreshData runs before the event and the red-point refresh that follow.
		hme.hfunc.getExchangeShopTool(functionID).refreshData(id,times,exchangeTime);
		// The payload is a new two-element array: index 0 is functionID and index 1 is id.
		hme.dispatch(463, new int[] { functionID, id });
		GameC.redPoint.refreshOne(26);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=(int)0;
		id=(int)0;
		times=(int)0;
		exchangeTime=(long)0L;
	}
}
