/*
 * Sends a shop id under message 15937. create sets shopId on an instance from BytesControl, the
 * byte writer puts it in one object frame as an int, the dump prints it, and toRelease resets it
 * to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 购买卡牌道具(1点网络)
/// </summary>
public class BuyCardSolitairePropRequest:HGameRequest
{
	/// <summary>
	/// This field is declared before the constant, but the bytes follow the write order in
	/// toWriteBytesFull, not the order of the declarations.
	/// </summary>
	public int shopId;
	public const int dataID=15937;

	public BuyCardSolitairePropRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "BuyCardSolitairePropRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(shopId);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("shopId");writer.sb.Append(':');writer.sb.Append(shopId);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		shopId=0;
	}

	public static BuyCardSolitairePropRequest create(int shopId)
	{
		BuyCardSolitairePropRequest re=(BuyCardSolitairePropRequest)BytesControl.createRequest(dataID);
		re.shopId=shopId;
		return re;
	}
}
