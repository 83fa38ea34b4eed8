/// <summary>
/// Request message sent under dataID that carries funcId and competitionId. create sets both on an
/// instance from BytesControl, toWriteBytesFull encodes them in that order after the base fields,
/// toWriteDataString prints them, and toRelease zeroes them.
/// </summary>
public class OlympicGotGuessRewardRequest:HGameRequest
{
	/** 奥运揭晓竞猜奖励请求  */
 public const int dataID=16128;

	public int funcId;

	/// <summary>
	/// 比赛id
	/// </summary>
	public int competitionId;

	public OlympicGotGuessRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "OlympicGotGuessRewardRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// funcId is written before competitionId, so create(4, 9) encodes 4 and then 9 inside the
		// object frame.
		stream.writeInt(funcId);
		stream.writeInt(competitionId);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("competitionId");writer.sb.Append(':');writer.sb.Append(competitionId);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		competitionId=0;
	}

	/** 构造 */
	public static OlympicGotGuessRewardRequest create(int funcId,int competitionId)
	{
		OlympicGotGuessRewardRequest re=(OlympicGotGuessRewardRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.competitionId=competitionId;
		return re;
	}

}
