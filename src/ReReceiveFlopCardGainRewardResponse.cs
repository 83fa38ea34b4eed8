/*
 * Decodes a flop-card reward notice, which carries the function id and the zero-based position of
 * the reward. execute hands both to hme.flopCards.OnReceiveGift. The debug output and the release
 * reset cover the same two fields.
 */
using System;
using ShineEngine;

/// <summary>
/// 翻牌领取奖励(s->c)
/// </summary>
public class ReReceiveFlopCardGainRewardResponse : HGameResponse
{
	public const int dataID=15543;

	///<summary>
	/// 翻牌功能id(functionType表的id)
	///</summary>
	public int functionId;

	///<summary>
	/// 奖励位置（0下标）
	///</summary>
	public int rewardIndex;

	public ReReceiveFlopCardGainRewardResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "ReReceiveFlopCardGainRewardResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		functionId=stream.readInt();//Client接收服务器--翻牌功能id(functionType表的id)
		// The position takes a single byte on the wire. It is read with readByte and widened into
		// the int field, unlike functionId, which is a full int read first.
		rewardIndex=stream.readByte();//Client接收服务器--奖励位置（0下标）
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("functionId"); writer.sb.Append(':'); writer.sb.Append(functionId); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("rewardIndex"); writer.sb.Append(':'); writer.sb.Append(rewardIndex); writer.writeEnter();
	}

	/** 执行 */
	protected override void execute()
	{
		hme.flopCards.OnReceiveGift(functionId,rewardIndex);
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		// Resetting to 0 leaves a value that is also the first valid position.
		rewardIndex=0;
	}
}
