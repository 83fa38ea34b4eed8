/*
 * Handles the lucky wheel star refresh: it reads one int star count, and execute passes it to
 * hme.luckSpin.refreshMainLuckyStar.
 */
using ShineEngine;

/// <summary>
/// 刷新幸运转盘幸运星(back)
/// </summary>
public class RefreshMainLuckyStarResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15516;

	/** 星数 */
	public int star;

	public RefreshMainLuckyStarResponse()
	{
		_dataID=15516;
	}

	

	public override string getDataClassName()
	{
		return "RefreshMainLuckyStarResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		star=stream.readInt();

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("star");
		writer.sb.Append(':');
		writer.sb.Append(star);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		star=0;
	}
	
	protected override void execute()
	{
		// The star value is forwarded as received, with no range check here.
		hme.luckSpin.refreshMainLuckyStar(star);
	}
}
