/*
 * Decodes the server's result for a fishing collection reward and passes it to the fishing module.
 * toReadBytesFull first lets the base class read its part. It then reads funcId, collectId and
 * rewardId as three ints inside one object frame. execute hands the three values unchanged to
 * hme.fishing.CollectRewardBack. toWriteDataString prints them as debug text, and toRelease sets
 * them back to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 玩家获得收集任务奖励结果(st->c)
/// </summary>
public class FishingGotCollectRewardResultResponse : HGameResponse
{
	/// <summary>
	/// Message id that the constructor stores in the inherited _dataID.
	/// </summary>
	public const int dataID=15719;

	///<summary>
	/// 功能ID
	///</summary>
	public int funcId;

	///<summary>
	/// 任务ID
	///</summary>
	public int collectId;

	///<summary>
	/// 奖励ID
	///</summary>
	public int rewardId;

	public FishingGotCollectRewardResultResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "FishingGotCollectRewardResultResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// The marker returned by startReadObj goes back to endReadObj after the last field. The
		// three ints are read in the order the server writes them, so reordering these reads would
		// swap the values.
		int _e_=stream.startReadObj();
		funcId=stream.readInt();//Client接收服务器--功能ID
		collectId=stream.readInt();//Client接收服务器--任务ID
		rewardId=stream.readInt();//Client接收服务器--奖励ID
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("funcId"); writer.sb.Append(':'); writer.sb.Append(funcId); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("collectId"); writer.sb.Append(':'); writer.sb.Append(collectId); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("rewardId"); writer.sb.Append(':'); writer.sb.Append(rewardId); writer.writeEnter();
	}

	/** 执行 */
	protected override void execute()
	{
		hme.fishing.CollectRewardBack(funcId,collectId,rewardId);
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		collectId=0;
		rewardId=0;
	}
}
