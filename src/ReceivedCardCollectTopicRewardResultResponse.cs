/*
 * Decodes funcId, topicId and a success flag for a topic reward claim, in that stream order, and
 * passes all three to hme.cardCollect.onReceivedCardCollectTopicReward. The debug output gives one
 * "name:value" line per field, and release restores 0, 0 and false.
 */
using ShineEngine;

/// <summary>
///  领取题目奖励
/// </summary>
public class ReceivedCardCollectTopicRewardResultResponse:HGameResponse
{
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	/// <summary>
	/// topicId
	/// </summary>
	public int topicId;

	/// <summary>
	/// 领取结果
	/// </summary>
	public bool success;

	/// <param name="dataID">dataID:15602</param>
	public const int dataID = 15602;

	public ReceivedCardCollectTopicRewardResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReceivedCardCollectTopicRewardResultResponse";
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		funcId=stream.readInt();
		topicId=stream.readInt();
		// The boolean comes last in the frame, after the two ints; reading fewer or more fields
		// here would put this message out of step with what the sender wrote.
		success=stream.readBoolean();
		stream.endReadObj(_off1);
	}

	/** 写到数据流字符串(参数writer:数据流写出工具)*/
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("topicId");
		writer.sb.Append(':');
		writer.sb.Append(topicId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("success");
		writer.sb.Append(':');
		writer.sb.Append(success);
		writer.writeEnter();
	}
	
	protected override void execute()
	{
		// success is passed through as read, so the handler decides what a false result means.
		hme.cardCollect.onReceivedCardCollectTopicReward(funcId,topicId,success);
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		topicId=0;
		success=false;
	}
}
