/// <summary>
/// Request message sent under dataID that carries one int, funcId. create sets it on an instance
/// from BytesControl, toWriteBytesFull writes it inside an object frame after the base fields, and
/// toRelease resets it to 0.
/// </summary>
public class OlympicGetGuessInfoRequest:HGameRequest
{
	/** 奥运投注活动获取信息请求  */
 public const int dataID=16127;

	public int funcId;

	public OlympicGetGuessInfoRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "OlympicGetGuessInfoRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(funcId);
		stream.endWriteObj(_pos);
	}

	/// <summary>
	/// Each field goes on its own indented line as name:value; funcId 12 prints as funcId:12.
	/// </summary>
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
	public static OlympicGetGuessInfoRequest create(int funcId)
	{
		OlympicGetGuessInfoRequest re=(OlympicGetGuessInfoRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}

}
