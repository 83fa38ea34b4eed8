/*
 * Decodes the result of a fishing stage chest reward: a function id plus a list of reward ids.
 * execute forwards both to hme.fishing.GetStageReward. The list arrives as a length followed by
 * that many ints. An IntList already held by this object is cleared and reused; otherwise a new
 * one is made. toRelease zeroes funcId and drops the list reference, so the next read allocates a
 * fresh list.
 */
using System;
using ShineEngine;

/// <summary>
/// 玩家获得阶段宝箱奖励结果(st->c)
/// </summary>
public class FishingGotStageRewardResultResponse : HGameResponse
{
	public const int dataID=15720;

	///<summary>
	/// 功能ID
	///</summary>
	public int funcId;

	///<summary>
	/// 奖励ID(3个)
	///</summary>
	public IntList rewardId;

	public FishingGotStageRewardResultResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "FishingGotStageRewardResultResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		funcId=stream.readInt();//Client接收服务器--功能ID
		{ int len=stream.readLen();
		if(rewardId!=null)
		{
			rewardId.clear();
			rewardId.ensureCapacity(len);
		}
		else
		{
			rewardId=new IntList();
		}
		IntList val=rewardId;
		for(int i=len-1;i>=0;--i)
		{
			int v;
			v=stream.readInt();
			val.add(v);
		} }//Client接收服务器--奖励ID
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("funcId"); writer.sb.Append(':'); writer.sb.Append(funcId); writer.writeEnter();
		// The debug form is "rewardId:List<int>(n)" followed by one "index:value" line per entry
		// inside braces. A missing list prints as "rewardId:List<int>=null".
		writer.writeTabs(); writer.sb.Append("rewardId"); writer.sb.Append(':'); writer.sb.Append("List<int>"); if(rewardId!=null) { IntList val=rewardId; int len=val.size(); writer.sb.Append('('); writer.sb.Append(len); writer.sb.Append(')'); writer.writeEnter(); writer.writeLeftBrace(); for(int i=0;i<len;i++) { int v=val.get(i);writer.writeTabs(); writer.sb.Append(i); writer.sb.Append(':'); writer.sb.Append(v); writer.writeEnter();  } writer.writeRightBrace(); }else{ writer.sb.Append("=null");} writer.writeEnter();  
	}

	/** 执行 */
	protected override void execute()
	{
		hme.fishing.GetStageReward(funcId,rewardId);
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		rewardId=null;
	}
}
