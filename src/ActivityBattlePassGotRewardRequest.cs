/*
 * Builds and serializes the client request that claims one battle pass stage reward. The reward is
 * chosen by function type, stage and whether it is the VIP track. create fills the three fields on
 * an instance obtained from BytesControl. toWriteBytesFull sends them in a fixed order,
 * toWriteDataString prints them one per line, and toRelease resets them to 0 and false.
 */
using ShineEngine;

/// <summary>
/// 领取BP奖励（ExecuteActivityRequest）
/// </summary>
public class ActivityBattlePassGotRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16076;

	/** 功能类型(1普通bp,2例行bp) */
	public int funcId;
	/** 阶段 */
	public int stage;
	/** 是否vip奖励 */
	public bool isVip;

	public ActivityBattlePassGotRewardRequest()
	{
		_dataID=16076;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ActivityBattlePassGotRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		// The write order funcId, stage, isVip is the wire layout, and the receiver must read in
		// the same order; for example, create(1,3,true) sends 1, then 3, then true.
		stream.writeInt(funcId);

		stream.writeInt(stage);

		stream.writeBoolean(isVip);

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
		writer.sb.Append("stage");
		writer.sb.Append(':');
		writer.sb.Append(stage);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isVip");
		writer.sb.Append(':');
		// Append(bool) prints True or False, so isVip=true appears as the line isVip:True.
		writer.sb.Append(isVip);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		funcId=0;
		stage=0;
		// All three fields are reset, so a reused instance cannot carry a stale VIP flag into a
		// later request.
		isVip=false;
	}

	/** 设置数据 */
	public static ActivityBattlePassGotRewardRequest create(int funcId,int stage,bool isVip)
	{
		ActivityBattlePassGotRewardRequest re=(ActivityBattlePassGotRewardRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.stage=stage;
		re.isVip=isVip;
		return re;
	}
}
