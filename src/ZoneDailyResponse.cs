/*
 * Decodes the next daily reset time as a long and passes it to hme.diaryDailyTask.onZoneDaily on
 * execute; the base class reads its own fields first.
 */
using ShineEngine;

/// <summary>
/// 区服每日
/// </summary>
public class ZoneDailyResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15427;

	/** 下一个每日时间点(秒时间戳) */
	public long nextDailyTime;

	public ZoneDailyResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ZoneDailyResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		// Read as a 64-bit integer and forwarded unchanged.
		nextDailyTime=stream.readLong();

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("nextDailyTime");
		writer.sb.Append(':');
		writer.sb.Append(nextDailyTime);
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.diaryDailyTask.onZoneDaily(nextDailyTime);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Reset to zero on release so a reused instance holds no earlier time.
		nextDailyTime=0;
	}
}
