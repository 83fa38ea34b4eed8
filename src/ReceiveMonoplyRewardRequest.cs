/// <summary>
/// Request message sent under dataID that carries one int, rewardIndex. create sets it on an
/// instance from BytesControl, toWriteBytesFull encodes it after the base fields, toWriteDataString
/// prints it, and toRelease resets it to 0.
/// </summary>
public class ReceiveMonoplyRewardRequest:HGameRequest
{
	/** 大富翁奖励领取请求  */
 public const int dataID=15978;

	/// <summary>
	/// 奖励编号 从0开始
	/// </summary>
	public int rewardIndex;

	public ReceiveMonoplyRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "ReceiveMonoplyRewardRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// rewardIndex is sent exactly as passed; its field comment says it counts from 0, so the
		// first reward is create(0).
		stream.writeInt(rewardIndex);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("rewardIndex");writer.sb.Append(':');writer.sb.Append(rewardIndex);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		rewardIndex=0;
	}

	/** 构造 */
	public static ReceiveMonoplyRewardRequest create(int rewardIndex)
	{
		ReceiveMonoplyRewardRequest re=(ReceiveMonoplyRewardRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.rewardIndex=rewardIndex;
		return re;
	}

}
