/// <summary>
/// Request message sent under dataID that carries one int, funcId. create sets it on an instance
/// from BytesControl, toWriteBytesFull encodes it after the base fields, and toWriteDataString
/// prints it.
/// </summary>
public class OlympicGotStageRewardRequest:HGameRequest
{
	/** 奥运领取阶段奖励请求  */
 public const int dataID=16125;

	public int funcId;

	public OlympicGotStageRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "OlympicGotStageRewardRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(funcId);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
	}

	/// <summary>
	/// The base release runs first, then funcId goes back to 0, so a released instance holds no
	/// previous id.
	/// </summary>
	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
	}

	/** 构造 */
	public static OlympicGotStageRewardRequest create(int funcId)
	{
		OlympicGotStageRewardRequest re=(OlympicGotStageRewardRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}

}
