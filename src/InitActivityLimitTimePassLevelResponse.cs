/*
 * Decodes the result of initializing the limited-time level activity: a single int giving the
 * period number, which execute passes to the activity's init handler. The value is read after the
 * base fields and reset to 0 on release.
 */
using ShineEngine;
/// <summary>
/// 初始化限时闯关活动结果(game->game)
/// </summary>
public class InitActivityLimitTimePassLevelResponse:HGameResponse
{
	/** 数据ID */
	public const int dataID=15463;

	/// <summary>
	/// 具体期数
	/// </summary>
	public int index;

	public InitActivityLimitTimePassLevelResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "InitActivityLimitTimePassLevelResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int pos=stream.startReadObj();
		// index is the only field in the object body, read between startReadObj and endReadObj.
		index=stream.readInt();
		stream.endReadObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		index=0;
	}

	protected override void execute()
	{
		hme.activityLimitTimePassLevel.onInitActivityLimitTimePassLevel(index);
	}
}
