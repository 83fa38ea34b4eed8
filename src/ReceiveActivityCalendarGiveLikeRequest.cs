/// <summary>
/// Request message sent under dataID that carries functionId, handleFlag and handleFunctionId.
/// create sets all three. toWriteBytesFull writes an int, a boolean and an int in that order,
/// toWriteDataString prints them, and toRelease resets them to 0, false and 0.
/// </summary>
public class ReceiveActivityCalendarGiveLikeRequest:HGameRequest
{
	/** 活动日历点赞请求  */
 public const int dataID=15991;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionId;

	/// <summary>
	/// 点赞是否需要处理
	/// </summary>
	public bool handleFlag;

	/// <summary>
	/// 点赞处理ID
	/// </summary>
	public int handleFunctionId;

	public ReceiveActivityCalendarGiveLikeRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "ReceiveActivityCalendarGiveLikeRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(functionId);
		// handleFlag is written with writeBoolean between the two ints, so the layout is int,
		// boolean, int, and changing this call changes where handleFunctionId sits.
		stream.writeBoolean(handleFlag);
		stream.writeInt(handleFunctionId);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("functionId");writer.sb.Append(':');writer.sb.Append(functionId);writer.writeEnter();
		// StringBuilder.Append(bool) prints True or False, so this line reads handleFlag:True when
		// the flag is set.
		writer.writeTabs();writer.sb.Append("handleFlag");writer.sb.Append(':');writer.sb.Append(handleFlag);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("handleFunctionId");writer.sb.Append(':');writer.sb.Append(handleFunctionId);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		handleFlag=false;
		handleFunctionId=0;
	}

	/** 构造 */
	public static ReceiveActivityCalendarGiveLikeRequest create(int functionId,bool handleFlag,int handleFunctionId)
	{
		ReceiveActivityCalendarGiveLikeRequest re=(ReceiveActivityCalendarGiveLikeRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.handleFlag=handleFlag;
		re.handleFunctionId=handleFunctionId;
		return re;
	}

}
