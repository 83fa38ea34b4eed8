/// <summary>
/// Request message sent under dataID that carries one int, funcId, which create sets on an instance
/// that BytesControl builds from dataID. toWriteBytesFull encodes it after the base fields,
/// toWriteDataString prints it, and toRelease resets it to 0.
/// </summary>
public class NewTowerJoinRequest:HGameRequest
{
	/** 推荐塔参与请求  */
 public const int dataID=16074;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	/// <summary>
	/// Both the constructor and create use the same dataID constant, so the id stamped on the
	/// instance matches the id it was requested under.
	/// </summary>
	public NewTowerJoinRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "NewTowerJoinRequest";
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

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
	}

	/** 构造 */
	public static NewTowerJoinRequest create(int funcId)
	{
		NewTowerJoinRequest re=(NewTowerJoinRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}

}
