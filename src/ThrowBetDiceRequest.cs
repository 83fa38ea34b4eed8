/// <summary>
/// Request message sent under dataID that carries one int, bet. create sets it on an instance from
/// BytesControl, toWriteBytesFull encodes it after the base fields, toWriteDataString prints it,
/// and toRelease resets it to 0.
/// </summary>
public class ThrowBetDiceRequest:HGameRequest
{
	/** 投注大富翁骰子  */
 public const int dataID=15920;

	/// <summary>
	/// 投注数量
	/// </summary>
	public int bet;

	public ThrowBetDiceRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "ThrowBetDiceRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// bet is the only body field here, unlike ThrowBetDiceNewRequest, which writes funcId
		// ahead of bet.
		stream.writeInt(bet);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("bet");writer.sb.Append(':');writer.sb.Append(bet);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		bet=0;
	}

	/** 构造 */
	public static ThrowBetDiceRequest create(int bet)
	{
		ThrowBetDiceRequest re=(ThrowBetDiceRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.bet=bet;
		return re;
	}

}
