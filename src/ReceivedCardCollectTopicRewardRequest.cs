/*
 * Sends a function id and a topic id under message id 16036. create fills funcId and topicId, and
 * toWriteBytesFull writes them as two ints in that order inside one object frame. The dump prints
 * both, and toRelease sets both to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取组卡奖励(1点网络)
/// </summary>
public class ReceivedCardCollectTopicRewardRequest:HGameRequest
{
	public const int dataID=16036;

	/// <summary> 功能ID </summary>
	public int funcId;
	/// <summary> 卡册 </summary>
	public int topicId;

	public ReceivedCardCollectTopicRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "ReceivedCardCollectTopicRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(funcId);
		// create(5, 3) writes 5 then 3. The layout matches LookOverCardTopicRequest, so only the
		// message id tells the two messages apart.
		stream.writeInt(topicId);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("topicId");writer.sb.Append(':');writer.sb.Append(topicId);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		topicId=0;
	}

	public static ReceivedCardCollectTopicRewardRequest create(int funcId,int topicId)
	{
		ReceivedCardCollectTopicRewardRequest re=(ReceivedCardCollectTopicRewardRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.topicId=topicId;
		return re;
	}
}
