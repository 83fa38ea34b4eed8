/*
 * Reads a funcId and a success flag for the final card-collect reward and hands both to
 * hme.cardCollect.onReceivedCardCollectFinalReward, which decides how a failed claim is handled.
 */
using ShineEngine;

/// <summary>
///  领取集卡结束奖励
/// </summary>
public class ReceivedCardCollectFinalRewardResultResponse:HGameResponse
{
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;

	/// <param name="dataID">dataID:15601</param>
	public const int dataID = 15601;

	/// <summary>
	/// 领取结果
	/// </summary>
	public bool success;

	public ReceivedCardCollectFinalRewardResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReceivedCardCollectFinalRewardResultResponse";
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		funcId=stream.readInt();
		// Although success is declared after dataID, the stream order is funcId and then the
		// boolean.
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
		writer.sb.Append("success");
		writer.sb.Append(':');
		// StringBuilder prints the bool as True or False.
		writer.sb.Append(success);
		writer.writeEnter();
	}
	
	protected override void execute()
	{
		hme.cardCollect.onReceivedCardCollectFinalReward(funcId,success);
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Both fields return to their defaults, 0 and false, on pool release.
		funcId=0;
		success=false;
	}
}
