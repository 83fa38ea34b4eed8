/*
 * Handles the level-up notice: it reads one int level, execute forwards it to
 * hme.hrole.onLevelLevelUp, and toRelease sets it back to 0.
 */
using ShineEngine;

/// <summary>
/// 关卡升级通知(back)
/// </summary>
public class LevelLevelUpResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15342;

	/** 关卡编号 */
	public int level;

	public LevelLevelUpResponse()
	{
		_dataID=15342;
	}
	
	protected override void execute()
	{
		hme.hrole.onLevelLevelUp(level);
	}

	public override string getDataClassName()
	{
		return "LevelLevelUpResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		// Single int field read between startReadObj and endReadObj; the value returned by
		// startReadObj must be handed back to endReadObj.
		level=stream.readInt();

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		level=0;
	}
}
