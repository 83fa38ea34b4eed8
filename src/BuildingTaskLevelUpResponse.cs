/*
 * Decodes a server message carrying one level integer, prints it as a 'level:value' debug line,
 * and resets it to 0 when released.
 */
using ShineEngine;

/// <summary>
/// 完成件套等级(建筑成就)奖励(desc:橱窗|件套/府邸)
/// </summary>
public class BuildingTaskLevelUpResponse:HGameResponse
{
	public const int dataID=15321;

	/// <summary>
	/// 等级
	/// </summary>
	public int level;

	public BuildingTaskLevelUpResponse()
	{
		_dataID=15321;
	}

	public override string getDataClassName()
	{
		return "BuildingTaskLevelUpResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// The level is the only field in the object body, so any change to the sender's layout has
		// to be mirrored here.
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

	protected override void execute()
	{
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.level=0;
	}
}
