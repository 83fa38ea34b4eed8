/*
 * Decodes a sub-game node reward result of two integers, a function ID and then a node level, and
 * can print them as text.
 */
using ShineEngine;

/// <summary>
/// 子游戏到达节点返回
/// </summary>
public class SubGameGotNodeRewardResultResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15680;

	/** 任务功能id */
	public int funcId;
	/** 节点等级 */
	public int nodeLevel;

	public SubGameGotNodeRewardResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "SubGameGotNodeRewardResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		// funcId comes before nodeLevel both on the wire and in the dump.
		funcId=stream.readInt();

		nodeLevel=stream.readInt();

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
		writer.sb.Append("nodeLevel");
		writer.sb.Append(':');
		writer.sb.Append(nodeLevel);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Both values are zeroed on release so a reused instance does not keep the previous
		// result.
		funcId=0;
		nodeLevel=0;
	}
	protected override void execute(){}
}
