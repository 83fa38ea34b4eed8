/// <summary>
/// Request message sent under dataID that carries funcId, competitionId, nationId and num as ints.
/// create assigns its four arguments in that order, toWriteBytesFull encodes them in the same order
/// after the base fields, toWriteDataString prints one line for each, and toRelease zeroes them.
/// </summary>
public class OlympicBeUpBetRequest:HGameRequest
{
	/** 奥运投注请求  */
 public const int dataID=16126;

	public int funcId;

	/// <summary>
	/// 比赛ID
	/// </summary>
	public int competitionId;

	/// <summary>
	/// 国家ID
	/// </summary>
	public int nationId;

	/// <summary>
	/// 投注数量
	/// </summary>
	public int num;

	public OlympicBeUpBetRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "OlympicBeUpBetRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// The wire order is funcId, competitionId, nationId, num, the same as create's parameter
		// order, so create(3, 7, 2, 100) writes the ints 3, 7, 2, 100 in sequence.
		stream.writeInt(funcId);
		stream.writeInt(competitionId);
		stream.writeInt(nationId);
		stream.writeInt(num);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("competitionId");writer.sb.Append(':');writer.sb.Append(competitionId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("nationId");writer.sb.Append(':');writer.sb.Append(nationId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("num");writer.sb.Append(':');writer.sb.Append(num);writer.writeEnter();
	}

	/// <summary>
	/// The base release runs first, then all four fields go to 0, so a released instance keeps none
	/// of the previous bet.
	/// </summary>
	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		competitionId=0;
		nationId=0;
		num=0;
	}

	/** 构造 */
	public static OlympicBeUpBetRequest create(int funcId,int competitionId,int nationId,int num)
	{
		OlympicBeUpBetRequest re=(OlympicBeUpBetRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.competitionId=competitionId;
		re.nationId=nationId;
		re.num=num;
		return re;
	}

}
