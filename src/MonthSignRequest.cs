/// <summary>
/// Request message sent under dataID with no fields of its own: create returns the BytesControl
/// instance unchanged, and the body written after the base fields is an empty object frame.
/// </summary>
public class MonthSignRequest:HGameRequest
{
	/** 月签到请求  */
 public const int dataID=15854;

	public MonthSignRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "MonthSignRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.endWriteObj(_pos);
	}

	/** 构造 */
	public static MonthSignRequest create()
	{
		MonthSignRequest re=(MonthSignRequest)ShineEngine.BytesControl.createRequest(dataID);
		return re;
	}

}
