/*
 * Sends a function id and a topic id under message 16037. create sets funId and topicId, and
 * toWriteBytesFull writes them as two ints in that order inside one object frame.
 * toWriteDataString prints each on its own line, and toRelease zeroes both.
 */
using System;
using ShineEngine;

/// <summary>
/// 观看卡牌提示(1点网络)
/// </summary>
public class LookOverCardTopicRequest:HGameRequest
{
	public const int dataID=16037;

	/// <summary> 功能ID </summary>
	public int funId;
	/// <summary> 卡册 </summary>
	public int topicId;

	public LookOverCardTopicRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "LookOverCardTopicRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(funId);
		// Both values are written as plain ints, so only their order tells them apart: create(7,
		// 12) sends 7 then 12.
		stream.writeInt(topicId);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funId");writer.sb.Append(':');writer.sb.Append(funId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("topicId");writer.sb.Append(':');writer.sb.Append(topicId);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funId=0;
		topicId=0;
	}

	public static LookOverCardTopicRequest create(int funId,int topicId)
	{
		LookOverCardTopicRequest re=(LookOverCardTopicRequest)BytesControl.createRequest(dataID);
		re.funId=funId;
		re.topicId=topicId;
		return re;
	}
}
