/// <summary>
/// Request message sent under dataID that carries one int, funcId. create gets an instance from
/// BytesControl and sets the field, toWriteBytesFull encodes it after the base fields,
/// toWriteDataString prints it, and toRelease sets it back to 0.
/// </summary>
public class MonopolyNewConvertRequest:HGameRequest
{
	/** 大富翁商城兑换  */
 public const int dataID=16138;

	public int funcId;

	public MonopolyNewConvertRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "MonopolyNewConvertRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// startWriteObj returns a position that endWriteObj needs to close this object's frame,
		// and everything written between the two calls belongs to it.
		int _pos=stream.startWriteObj();

		stream.writeInt(funcId);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
	}

	/** 构造 */
	public static MonopolyNewConvertRequest create(int funcId)
	{
		MonopolyNewConvertRequest re=(MonopolyNewConvertRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}

}
