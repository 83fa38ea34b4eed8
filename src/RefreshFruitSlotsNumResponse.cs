/*
 * Decodes a fruit slots play-count update, a function id followed by the number of plays
 * available. execute passes both to hme.fruitSlots.refreshFruitSlotNum. toRelease zeroes both
 * ints.
 */
using System;
using ShineEngine;

/// <summary>
/// 刷新可玩次数(s->c)
/// </summary>
public class RefreshFruitSlotsNumResponse : HGameResponse
{
	public const int dataID=15441;

	///<summary>
	/// 开启的功能
	///</summary>
	public int functionID;

	///<summary>
	/// 可玩次数
	///</summary>
	public int slotNum;

	public RefreshFruitSlotsNumResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "RefreshFruitSlotsNumResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		functionID=stream.readInt();//Client接收服务器--开启的功能
		// The count is the second int in the frame. It is taken as sent, with no range check
		// before it reaches refreshFruitSlotNum.
		slotNum=stream.readInt();//Client接收服务器--可玩次数
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("functionID"); writer.sb.Append(':'); writer.sb.Append(functionID); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("slotNum"); writer.sb.Append(':'); writer.sb.Append(slotNum); writer.writeEnter();
	}

	/** 执行 */
	protected override void execute()
	{
		hme.fruitSlots.refreshFruitSlotNum(functionID,slotNum);
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		slotNum=0;
	}
}
