/*
 * Decodes the notice that a fruit slots play-count reward was claimed. It reads the function id
 * and the reward's index, and execute passes both to
 * hme.fruitSlots.onFruitSlotsSlotsTimesReceiveSuccess. The debug output and the release reset
 * cover the same two ints.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取老虎机次数奖励成功(s->c)
/// </summary>
public class FruitSlotsSlotsTimesReceiveSuccessResponse : HGameResponse
{
	public const int dataID=15507;

	///<summary>
	/// 开启的功能
	///</summary>
	public int functionID;

	///<summary>
	/// 次数奖励index0开始
	///</summary>
	public int timesIndex;

	public FruitSlotsSlotsTimesReceiveSuccessResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "FruitSlotsSlotsTimesReceiveSuccessResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		functionID=stream.readInt();//Client接收服务器--开启的功能
		// Read after functionID. Because the index is zero-based, the first reward arrives as 0.
		timesIndex=stream.readInt();//Client接收服务器--次数奖励index0开始
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("functionID"); writer.sb.Append(':'); writer.sb.Append(functionID); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("timesIndex"); writer.sb.Append(':'); writer.sb.Append(timesIndex); writer.writeEnter();
	}

	/** 执行 */
	protected override void execute()
	{
		hme.fruitSlots.onFruitSlotsSlotsTimesReceiveSuccess(functionID,timesIndex);
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		// Both fields return to 0, which for timesIndex is also a valid first index.
		timesIndex=0;
	}
}
