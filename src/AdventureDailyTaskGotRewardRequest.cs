/*
 * Builds the client request that claims a daily adventure task reward, identified by function type
 * and task table row. create sets funcId and mainID on an instance from BytesControl.
 * toWriteBytesFull writes both ints in that order, toWriteDataString logs them, and toRelease
 * zeroes both.
 */
using ShineEngine;

/// <summary>
/// 领取每日探险日常任务请求（ExecuteActivityRequest）
/// </summary>
public class AdventureDailyTaskGotRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16067;

	/** 功能类型 */
	public int funcId;
	/** 任务表id */
	public int mainID;

	public AdventureDailyTaskGotRewardRequest()
	{
		_dataID=16067;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "AdventureDailyTaskGotRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		// funcId is written before mainID, and the receiver depends on this order; for example,
		// create(4,120) sends 4 and then 120.
		stream.writeInt(funcId);

		stream.writeInt(mainID);

		stream.endWriteObj(_off1);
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
		writer.sb.Append("mainID");
		writer.sb.Append(':');
		writer.sb.Append(mainID);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Both ids are cleared, so a reused instance cannot claim a task from an earlier request.
		funcId=0;
		mainID=0;
	}

	/** 设置数据 */
	public static AdventureDailyTaskGotRewardRequest create(int funcId,int mainID)
	{
		AdventureDailyTaskGotRewardRequest re=(AdventureDailyTaskGotRewardRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.mainID=mainID;
		return re;
	}
}
