/*
 * Builds and serializes the client request that claims a battle pass loop reward for one function
 * type. create obtains an instance from BytesControl by dataID and fills funcId. toWriteBytesFull
 * appends funcId after the base fields, toWriteDataString prints it as text, and toRelease zeroes
 * it so the next use starts clean.
 */
using ShineEngine;

/// <summary>
/// 领取循环奖励请求（ExecuteActivityRequest）
/// </summary>
public class ActivityBattlePassGotLoopRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16077;

	/** 功能类型(1普通bp,2例行bp) */
	public int funcId;

	public ActivityBattlePassGotLoopRewardRequest()
	{
		_dataID=16077;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ActivityBattlePassGotLoopRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		// startWriteObj returns an offset that endWriteObj must receive, so every field of this
		// layer has to be written between the two calls.
		int _off1=stream.startWriteObj();

		stream.writeInt(funcId);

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
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		funcId=0;
	}

	/** 设置数据 */
	public static ActivityBattlePassGotLoopRewardRequest create(int funcId)
	{
		// The cast relies on createRequest returning an instance of this class for dataID; any
		// other type would throw InvalidCastException here.
		ActivityBattlePassGotLoopRewardRequest re=(ActivityBattlePassGotLoopRewardRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
