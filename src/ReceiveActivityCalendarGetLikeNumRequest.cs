/// <summary>
/// Request message sent under dataID that carries one int, functionId. create sets it on an
/// instance from BytesControl, toWriteBytesFull encodes it after the base fields, toWriteDataString
/// prints it, and toRelease resets it to 0.
/// </summary>
public class ReceiveActivityCalendarGetLikeNumRequest:HGameRequest
{
	/** 活动日历获取点赞数信息  */
 public const int dataID=15993;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionId;

	public ReceiveActivityCalendarGetLikeNumRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "ReceiveActivityCalendarGetLikeNumRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// Only functionId is written inside the frame, so after the base fields the body of this
		// message is that single int.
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
	public static ReceiveActivityCalendarGetLikeNumRequest create(int functionId)
	{
		ReceiveActivityCalendarGetLikeNumRequest re=(ReceiveActivityCalendarGetLikeNumRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.functionId=functionId;
		return re;
	}

}
