/*
 * Carries a function id and a flag under message id 16120. create sets both, and toWriteBytesFull
 * writes funcId then flag as two ints in one object frame. The log writer prints both fields, and
 * toRelease clears both to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取/观看全服进度奖励(1点网络)
/// </summary>
public class BoxCollectGotGlobalRewardRequest:HGameRequest
{
	public const int dataID=16120;

	/// <summary> 功能ID </summary>
	public int funcId;
	/// <summary> 0-领取道具奖励 1-领取解锁奖励 2-观看道具奖励 </summary>
	public int flag;

	public BoxCollectGotGlobalRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "BoxCollectGotGlobalRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(funcId);
		// The order of these two writes matters. create(3, 2) writes 3 then 2, and a reader that
		// expects funcId first would misread the values if these lines were swapped.
		stream.writeInt(flag);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("flag");writer.sb.Append(':');writer.sb.Append(flag);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		// flag goes back to 0, which is itself one of the listed choices and not an empty value.
		flag=0;
	}

	public static BoxCollectGotGlobalRewardRequest create(int funcId,int flag)
	{
		BoxCollectGotGlobalRewardRequest re=(BoxCollectGotGlobalRewardRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.flag=flag;
		return re;
	}
}
