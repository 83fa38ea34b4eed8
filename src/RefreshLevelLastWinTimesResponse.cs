/*
 * Decodes the remaining win count for a level activity and passes it to the role handler's refresh
 * on execute. The count is one int read after the base fields, printed for debugging and reset to
 * 0 on release.
 */
using ShineEngine;
/// <summary>
/// 关卡活动次数更新(game->game)
/// </summary>
public class RefreshLevelLastWinTimesResponse:HGameResponse
{
	/** 数据ID */
	public const int dataID=15403;

	/** 剩余次数 */
	public int lastWinTimes=0;

	public RefreshLevelLastWinTimesResponse()
	{
		_dataID=dataID;
	}

	protected override void execute()
	{
		hme.hrole.onRefreshLevelLastWinTimes(lastWinTimes);
	}

	public override string getDataClassName()
	{
		return "RefreshLevelLastWinTimesResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int pos=stream.startReadObj();
		lastWinTimes=stream.readInt();
		stream.endReadObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("lastWinTimes");
		writer.sb.Append(':');
		writer.sb.Append(lastWinTimes);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		lastWinTimes=0;
	}
}
