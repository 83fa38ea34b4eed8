/*
 * Decodes a purchase reply holding a product id and a count, both ints read in that order, and on
 * execute reports them to hme.debrisExchangeShop.buySuccess. The text dump lists productId then
 * num, and release sets both back to zero.
 */
using ShineEngine;

/// <summary>
/// 碎片兑换商店购买回复
/// </summary>
public class DebrisExchangeShopBuyResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15578;

	/// <summary>
	/// 商品id
	/// </summary>
	public int productId;
	/// <summary>
	/// 购买数量
	/// </summary>
	public int num;

	public DebrisExchangeShopBuyResultResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "DebrisExchangeShopBuyResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// productId comes first on the wire, then num; swapping the two reads would exchange their
		// values.
		int _sizeLen=stream.startReadObj();

		productId=stream.readInt();

		num=stream.readInt();

		stream.endReadObj(_sizeLen);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("productId");
		writer.sb.Append(':');
		writer.sb.Append(productId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.productId=0;
		this.num=0;
	}

	protected override void execute()
	{
		hme.debrisExchangeShop.buySuccess(this.productId,this.num);
	}
}
