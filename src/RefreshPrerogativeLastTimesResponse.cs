/*
 * Decodes a main function ID, a sub function ID and a remaining-times count, and passes all three
 * to hme.prerogative.onRefreshPrerogativeLastTimes in read order.
 */
using ShineEngine;

public class RefreshPrerogativeLastTimesResponse : HGameResponse
{
	/** 主功能ID */
	public int mainFuncID;
	/** 子功能ID */
	public int subFuncID;
	/** 剩余次数 */
	public int lastTimes;

	public const int dataID = 15619;

	public RefreshPrerogativeLastTimesResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshPrerogativeLastTimesResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// The three ints are read back to back with no names, so the order main, sub, last must
		// match the sender.
		mainFuncID=stream.readInt();

		subFuncID=stream.readInt();

		lastTimes=stream.readInt();

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("mainFuncID");
		writer.sb.Append(':');
		writer.sb.Append(mainFuncID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("subFuncID");
		writer.sb.Append(':');
		writer.sb.Append(subFuncID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("lastTimes");
		writer.sb.Append(':');
		writer.sb.Append(lastTimes);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		mainFuncID=(int)0;
		subFuncID=(int)0;
		// All three are reset to 0 so a reused instance carries no old IDs or count.
		lastTimes=(int)0;
	}

	protected override void execute()
	{
		hme.prerogative.onRefreshPrerogativeLastTimes(mainFuncID,subFuncID,lastTimes);
	}
}
