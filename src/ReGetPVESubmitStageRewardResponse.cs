using ShineEngine;

/// <summary>
///  PVE收集兑换获取阶段奖励返回
/// </summary>
public class ReGetPVESubmitStageRewardResponse : HGameResponse
{
	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionId;
	/// <summary>
	/// 阶组index
	/// </summary>
	public int index;
	/// <summary>
	/// 协议ID ReGetPVESubmitStageRewardResponse
	///  PVE收集兑换获取阶段奖励返回
	/// </summary>
	public const int dataID = 15530;

	public ReGetPVESubmitStageRewardResponse()
	{
		_dataID = ReGetPVESubmitStageRewardResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "ReGetPVESubmitStageRewardResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// functionId comes before index. Both are plain ints, so an order mismatch with the sender
		// is never detected.
		functionId=stream.readInt();//int
		index=stream.readInt();//int
		stream.endReadObj(len);
	}

	///<summary>
	/// 写到数据流(用于根据dataString)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);//int
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionId=0;
		// Reset so a pooled instance carries no stage index into the next message.
		index=0;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		hme.pveSubmitProp.OnGetPveSubmitStageReward(functionId,index);
	}
}
