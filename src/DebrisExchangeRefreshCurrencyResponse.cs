/*
 * Decodes a server message carrying a function id and a long currency total, and on execute passes
 * both to hme.debrisExchangeShop.setTotalCurrency. Fields are read in a fixed order between
 * startReadObj and endReadObj, printed as name:value lines for the text dump, and zeroed on
 * release.
 */
using ShineEngine;

/// <summary>
/// 碎片兑换刷新货币数量
/// </summary>
public class DebrisExchangeRefreshCurrencyResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15603;

	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 货币数量
	/// </summary>
	public long currencyNum;

	public DebrisExchangeRefreshCurrencyResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "DebrisExchangeRefreshCurrencyResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The size value from startReadObj must go back to endReadObj; funcId is read before
		// currencyNum to match the wire order.
		int _sizeLen=stream.startReadObj();

		funcId=stream.readInt();

		currencyNum=stream.readLong();

		stream.endReadObj(_sizeLen);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("currencyNum");
		writer.sb.Append(':');
		writer.sb.Append(currencyNum);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.funcId=0;
		this.currencyNum=0L;
	}

	protected override void execute()
	{
		hme.debrisExchangeShop.setTotalCurrency(funcId,currencyNum);
	}
}
