/*
 * Carries a function id, an index and a replace flag under message 15959. create fills all three,
 * and toWriteBytesFull writes the two ints and then the bool in one object frame.
 * toWriteDataString prints each field as "name:value", and toRelease resets them to 0, 0 and
 * false.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取建设奖励(1点网络)
/// </summary>
public class ReceiveBuildItemPreSaleBuildRewardRequest:HGameRequest
{
	public const int dataID=15959;

	/// <summary> 功能ID </summary>
	public int functionID;
	/// <summary> 建设序号 </summary>
	public int index;
	/// <summary> 是否替代领取全服送的道具 </summary>
	public bool replace;

	public ReceiveBuildItemPreSaleBuildRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "ReceiveBuildItemPreSaleBuildRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(functionID);
		stream.writeInt(index);
		// The bool follows both ints, so any change to this sequence changes the bytes the
		// receiver gets.
		stream.writeBoolean(replace);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("functionID");writer.sb.Append(':');writer.sb.Append(functionID);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("index");writer.sb.Append(':');writer.sb.Append(index);writer.writeEnter();
		// replace prints as "True" or "False", which is how StringBuilder formats booleans.
		writer.writeTabs();writer.sb.Append("replace");writer.sb.Append(':');writer.sb.Append(replace);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		index=0;
		replace=false;
	}

	/// <summary>
	/// For example, create(9, 2, true) sets functionID 9, index 2 and replace true, and the writer
	/// then emits 9, 2 and true in that order.
	/// </summary>
	public static ReceiveBuildItemPreSaleBuildRewardRequest create(int functionID,int index,bool replace)
	{
		ReceiveBuildItemPreSaleBuildRewardRequest re=(ReceiveBuildItemPreSaleBuildRewardRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		re.index=index;
		re.replace=replace;
		return re;
	}
}
