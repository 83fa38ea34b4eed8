/*
 * Decodes one index value and passes it to hme.cardSolitaire.OnGetPointReward in execute; the
 * debug text prints it as "index:value", and release resets it to 0.
 */
using ShineEngine;

/// <summary>
///  推:领取翻阅任务奖励
/// </summary>
public class ReGetSolitairePointRewardResponse:HGameResponse
{
	/// <summary>
	/// 当前完成的索引
	/// </summary>
	public int index;

	/// <param name="dataID">dataID:15526</param>
	public const int dataID = 15526;

	public ReGetSolitairePointRewardResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReGetSolitairePointRewardResponse";
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		// index is the message's only field, so the object frame holds a single int.
		index=stream.readInt();
		stream.endReadObj(_off1);
	}

	/** 写到数据流字符串(参数writer:数据流写出工具)*/
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		index=0;
	}
	
	protected override void execute()
	{
		hme.cardSolitaire.OnGetPointReward(index);
	}
}
