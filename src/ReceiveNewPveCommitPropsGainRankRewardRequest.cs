/// <summary>
/// Request message sent under dataID that carries one int, functionId. create sets it on an
/// instance from BytesControl, toWriteBytesFull encodes it after the base fields, toWriteDataString
/// prints it as functionId:value, and toRelease resets it to 0.
/// </summary>
public class ReceiveNewPveCommitPropsGainRankRewardRequest:HGameRequest
{
	/** 开服冲榜の提交道具领取排行奖励请求  */
 public const int dataID=15996;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionId;

	public ReceiveNewPveCommitPropsGainRankRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "ReceiveNewPveCommitPropsGainRankRewardRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// functionId is the only body field inside the frame; create(11) writes just the int 11
		// after the base fields.
		stream.writeInt(functionId);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("functionId");writer.sb.Append(':');writer.sb.Append(functionId);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
	}

	/** 构造 */
	public static ReceiveNewPveCommitPropsGainRankRewardRequest create(int functionId)
	{
		ReceiveNewPveCommitPropsGainRankRewardRequest re=(ReceiveNewPveCommitPropsGainRankRewardRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.functionId=functionId;
		return re;
	}

}
