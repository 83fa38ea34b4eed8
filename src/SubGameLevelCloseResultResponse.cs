/*
 * Decodes a sub-game level close result of three integers, a function ID, the current level and an
 * operate code, and can print them as indented name:value lines.
 */
using ShineEngine;

/// <summary>
/// 子游戏关卡关闭返回
/// </summary>
public class SubGameLevelCloseResultResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15679;

	/** 任务功能id */
	public int funcId;
	/** 当前的关卡数量 */
	public int currLevel;
	/** 获得断线重连补充结算 */
	public int operate;

	public SubGameLevelCloseResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "SubGameLevelCloseResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		// The wire order is fixed as funcId, currLevel, operate, and the dump prints them in the
		// same order.
		funcId=stream.readInt();

		currLevel=stream.readInt();

		operate=stream.readInt();

		stream.endReadObj(_off0_);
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
		writer.sb.Append("currLevel");
		writer.sb.Append(':');
		writer.sb.Append(currLevel);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("operate");
		writer.sb.Append(':');
		writer.sb.Append(operate);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// All three reset to zero on release.
		funcId=0;
		currLevel=0;
		operate=0;
	}
	protected override void execute(){}
}
