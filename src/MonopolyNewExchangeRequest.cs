/// <summary>
/// Request message sent under dataID that carries funcId and exchangeShopId. create fills both on
/// an instance built by BytesControl. toWriteBytesFull writes them in that order inside one object
/// frame, toWriteDataString logs one name:value line for each, and toRelease sets both back to 0.
/// </summary>
public class MonopolyNewExchangeRequest:HGameRequest
{
	/** 大富翁活动兑换  */
 public const int dataID=16139;

	public int funcId;

	public int exchangeShopId;

	public MonopolyNewExchangeRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "MonopolyNewExchangeRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(funcId);
		// exchangeShopId goes second on the wire, and the receiving side reads the two ints in
		// this same order, so swapping these lines changes the encoding.
		stream.writeInt(exchangeShopId);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("exchangeShopId");writer.sb.Append(':');writer.sb.Append(exchangeShopId);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		exchangeShopId=0;
	}

	/** 构造 */
	public static MonopolyNewExchangeRequest create(int funcId,int exchangeShopId)
	{
		MonopolyNewExchangeRequest re=(MonopolyNewExchangeRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.exchangeShopId=exchangeShopId;
		return re;
	}

}
