/*
 * Decodes the fruit slots completion message: a function id, a list of DIntData entries and an
 * optional FruitSlotOneData. execute passes all three to hme.fruitSlots.completeLottery. The list
 * entries are created from the stream and filled in place, whereas oneData is read as a
 * self-describing typed object. toRelease zeroes the id and nulls both references.
 */
using System;
using ShineEngine;

/// <summary>
/// 水果机全萝卜(s->c)
/// </summary>
public class FruitSlotsLotteryFinishResponse : HGameResponse
{
	public const int dataID=15332;

	///<summary>
	/// 开启的功能
	///</summary>
	public int functionID;

	///<summary>
	/// 3个数字及次数记录
	///</summary>
	public SList<DIntData> resultList;

	///<summary>
	/// 一个buff记录
	///</summary>
	public FruitSlotOneData oneData;


	public FruitSlotsLotteryFinishResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "FruitSlotsLotteryFinishResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		functionID=stream.readInt();//Client接收服务器--开启的功能
		{ int len=stream.readLen();
		if(resultList!=null)
		{
			resultList.clear();
			resultList.ensureCapacity(len);
		}
		else
		{
			resultList=new SList<DIntData>();
		}
		SList<DIntData> val=resultList;
		for(int i=len-1;i>=0;--i)
		{
			DIntData v;
			// Each entry comes from stream.createData with the fixed argument shown, is cast to
			// DIntData, and is filled by readBytesFull. Unlike oneData, the entries carry no type
			// check or shadowCopy step.
			v=(DIntData)stream.createData(1);v.readBytesFull(stream);
			val.add(v);
		} }//Client接收服务器--3个数字及次数记录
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
		// The debug form is "resultList:List<DIntData>(n)" followed by braced "index:" lines. Each
		// entry prints through its own writeDataString, or as "DIntData=null".
		writer.writeTabs(); writer.sb.Append("resultList"); writer.sb.Append(':'); writer.sb.Append("List<DIntData>"); if(resultList!=null) { SList<DIntData> val=resultList; int len=val.size(); writer.sb.Append('('); writer.sb.Append(len); writer.sb.Append(')'); writer.writeEnter(); writer.writeLeftBrace(); for(int i=0;i<len;i++) { DIntData v=val.get(i);writer.writeTabs(); writer.sb.Append(i); writer.sb.Append(':'); if(v!=null) {v.writeDataString(writer);} else {writer.sb.Append("DIntData=null");} writer.writeEnter();  } writer.writeRightBrace(); }else{ writer.sb.Append("=null");} writer.writeEnter(); 
		writer.writeTabs(); writer.sb.Append("oneData"); writer.sb.Append(':'); if(oneData!=null) {oneData.writeDataString(writer);} else {writer.sb.Append("FruitSlotOneData=null");} writer.writeEnter();
	}

	/** 执行 */
	protected override void execute()
	{
		hme.fruitSlots.completeLottery(functionID,resultList,oneData);
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		resultList=null;
		oneData=null;
	}
}
