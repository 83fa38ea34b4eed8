/// <summary>
/// Request message sent under dataID that carries funcId and version. The fields are declared
/// version first, but create, toWriteBytesFull, toWriteDataString and toRelease all take funcId
/// first.
/// </summary>
public class PeriodicGiftResetGiftRequest:HGameRequest
{
	/** 周期礼包重置购买次数请求  */
 public const int dataID=16086;

	/// <summary>
	/// 礼包配置版本号
	/// </summary>
	public int version;

	/// <summary>
	/// 活动编号
	/// </summary>
	public int funcId;

	public PeriodicGiftResetGiftRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "PeriodicGiftResetGiftRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// The wire order is funcId then version, as written here and not as declared above, so
		// create(6, 2) encodes 6 and then 2.
		stream.writeInt(funcId);
		stream.writeInt(version);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("version");writer.sb.Append(':');writer.sb.Append(version);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		version=0;
	}

	/** 构造 */
	public static PeriodicGiftResetGiftRequest create(int funcId,int version)
	{
		PeriodicGiftResetGiftRequest re=(PeriodicGiftResetGiftRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.version=version;
		return re;
	}

}
