/// <summary>
/// Request message sent under dataID that carries funcId and campId. create assigns both on an
/// instance from BytesControl, toWriteBytesFull writes them in that order after the base fields,
/// toWriteDataString prints them, and toRelease zeroes them.
/// </summary>
public class OlympicJoinCampRequest:HGameRequest
{
	/** 奥运选择阵营请求  */
 public const int dataID=16124;

	public int funcId;

	/// <summary>
	/// 阵营id
	/// </summary>
	public int campId;

	public OlympicJoinCampRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "OlympicJoinCampRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// The wire order is funcId then campId, matching create's parameters, so create(1, 3)
		// encodes 1 and then 3.
		stream.writeInt(funcId);
		stream.writeInt(campId);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("campId");writer.sb.Append(':');writer.sb.Append(campId);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		campId=0;
	}

	/** 构造 */
	public static OlympicJoinCampRequest create(int funcId,int campId)
	{
		OlympicJoinCampRequest re=(OlympicJoinCampRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.campId=campId;
		return re;
	}

}
