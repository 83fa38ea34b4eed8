/*
 * Handles the level-up notice for a function inside the multi-core module: it reads a function id
 * and a level, and execute forwards both to hme.multiCore.onMultiCoreLevelLevelUp.
 */
using ShineEngine;

/// <summary>
/// 多合一关卡升级通知(back)
/// </summary>
public class MultiCoreLevelLevelUpResponse:HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15707;

	/** 功能id */
	public int funcId;
	/** 关卡编号 */
	public int level;

	public MultiCoreLevelLevelUpResponse()
	{
		_dataID=15707;
	}

	

	public override string getDataClassName()
	{
		return "MultiCoreLevelLevelUpResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		// funcId precedes level on the wire. Both are plain ints, so a wrong order would go
		// unnoticed and raise the wrong function's level.
		funcId=stream.readInt();

		level=stream.readInt();

		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		level=0;
	}
	
	protected override void execute()
	{
		hme.multiCore.onMultiCoreLevelLevelUp(funcId,level);
	}
}
