/// <summary>
/// Request message sent under dataID that carries funcId and bet. create sets both on an instance
/// from BytesControl, toWriteBytesFull writes them in that order after the base fields,
/// toWriteDataString prints them, and toRelease zeroes them.
/// </summary>
public class ThrowBetDiceNewRequest:HGameRequest
{
	/** 投注大富翁骰子  */
 public const int dataID=16137;

	public int funcId;

	/// <summary>
	/// 投注数量
	/// </summary>
	public int bet;

	public ThrowBetDiceNewRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "ThrowBetDiceNewRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// funcId goes ahead of bet on the wire; create(5, 100) encodes 5 and then 100.
		stream.writeInt(funcId);
		stream.writeInt(bet);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("bet");writer.sb.Append(':');writer.sb.Append(bet);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		bet=0;
	}

	/** 构造 */
	public static ThrowBetDiceNewRequest create(int funcId,int bet)
	{
		ThrowBetDiceNewRequest re=(ThrowBetDiceNewRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.bet=bet;
		return re;
	}

}
