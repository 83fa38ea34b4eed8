/*
 * Decodes the initial fruit slots state for one function id together with an optional
 * FruitSlotOneData. execute passes both to hme.fruitSlots.initFruitSlotsLottery. It decodes and
 * prints oneData the same way FruitSlotsLotteryFinishResponse does, but carries no result list.
 * toRelease zeroes the id and drops oneData.
 */
using System;
using ShineEngine;

/// <summary>
/// 初始化水果机(s->c)
/// </summary>
public class InitFruitSlotsLotteryResponse : HGameResponse
{
	public const int dataID=15435;

	///<summary>
	/// 开启的功能
	///</summary>
	public int functionID;

	///<summary>
	/// 一个buff记录
	///</summary>
	public FruitSlotOneData oneData;


	public InitFruitSlotsLotteryResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "InitFruitSlotsLotteryResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		functionID=stream.readInt();//Client接收服务器--开启的功能
		{ BaseData v=stream.readDataFullNotNull();
		if(v!=null)
		{
			if(v is FruitSlotOneData)
			{
				oneData=(FruitSlotOneData)v;
			}
			else
			{
				oneData=new FruitSlotOneData();
				if(!v.GetType().IsAssignableFrom(typeof(FruitSlotOneData))) { stream.throwTypeReadError(typeof(FruitSlotOneData),v.GetType()); }
				oneData.shadowCopy(v);
			}
		}
		else
		{
			oneData=null;
		}
		}//Client接收服务器--一个buff记录
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("functionID"); writer.sb.Append(':'); writer.sb.Append(functionID); writer.writeEnter();
		// oneData prints through its own writeDataString, or as "FruitSlotOneData=null".
		writer.writeTabs(); writer.sb.Append("oneData"); writer.sb.Append(':'); if(oneData!=null) {oneData.writeDataString(writer);} else {writer.sb.Append("FruitSlotOneData=null");} writer.writeEnter();
	}

	/** 执行 */
	protected override void execute()
	{
		hme.fruitSlots.initFruitSlotsLottery(functionID,oneData);
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		oneData=null;
	}
}
