/// <summary>
/// Request message sent under dataID that carries functionId and likabilityRewardIndex. create sets
/// both on an instance from BytesControl, toWriteBytesFull writes them in that order after the base
/// fields, toWriteDataString prints them, and toRelease zeroes them.
/// </summary>
public class ReceiveNewPveCommitPropsGainLikabilityRewardRequest:HGameRequest
{
	/** 开服冲榜の提交道具领取好感度奖励请求  */
 public const int dataID=15995;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionId;

	/// <summary>
	/// 好感度奖励索引
	/// </summary>
	public int likabilityRewardIndex;

	public ReceiveNewPveCommitPropsGainLikabilityRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "ReceiveNewPveCommitPropsGainLikabilityRewardRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// functionId comes first and likabilityRewardIndex second; create(8, 2) encodes 8 and then
		// 2, and the reader expects this order.
		stream.writeInt(functionId);
		stream.writeInt(likabilityRewardIndex);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("functionId");writer.sb.Append(':');writer.sb.Append(functionId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("likabilityRewardIndex");writer.sb.Append(':');writer.sb.Append(likabilityRewardIndex);writer.writeEnter();
	}

	/// <summary>
	/// The base release runs first, then both fields go to 0, so a released instance keeps no
	/// earlier index.
	/// </summary>
	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		likabilityRewardIndex=0;
	}

	/** 构造 */
	public static ReceiveNewPveCommitPropsGainLikabilityRewardRequest create(int functionId,int likabilityRewardIndex)
	{
		ReceiveNewPveCommitPropsGainLikabilityRewardRequest re=(ReceiveNewPveCommitPropsGainLikabilityRewardRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.likabilityRewardIndex=likabilityRewardIndex;
		return re;
	}

}
