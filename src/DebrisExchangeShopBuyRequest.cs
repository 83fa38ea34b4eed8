/*
 * Serializes an exchange request made of a product id and a quantity. create fills both on the
 * instance obtained for id 16015. toWriteBytesFull writes productId and then num in one object
 * frame, and toRelease returns both to 0.
 */
using ShineEngine;

/// <summary>
/// 请求兑换道具(16015)
/// </summary>
public class DebrisExchangeShopBuyRequest:HGameRequest
{
	public const int dataID=16015;

	/// <summary>
	/// 商品id,物品表id
	/// </summary>
	public int productId;

	/// <summary>
	/// 兑换数量
	/// </summary>
	public int num;

	public DebrisExchangeShopBuyRequest()
	{
		_dataID=16015;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DebrisExchangeShopBuyRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.writeInt(productId);//productId

		// num is written exactly as given and nothing here checks that it is positive, so
		// create(7, 0) still sends a quantity of zero.
		stream.writeInt(num);//num

		stream.endWriteObj(_ref);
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
		productId=0;
		num=0;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DebrisExchangeShopBuyRequest create(int productId,int num)
	{ 
		// The id 16015 must match dataID and the constructor's _dataID, or the cast fails.
		DebrisExchangeShopBuyRequest re=(DebrisExchangeShopBuyRequest)BytesControl.createRequest(16015);
		re.productId=productId;
		re.num=num;
		return re;
	}
}
