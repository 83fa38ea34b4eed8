/*
 * Sends one id for message 15819. create stores it, and toWriteBytesFull writes it as a single int
 * inside an object frame. toWriteDataString prints "id:value", and toRelease puts it back to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 购买加成商店商品(1点网络)
/// </summary>
public class BuyDailyChallengeShopItemRequest:HGameRequest
{
	public const int dataID=15819;

	/// <summary>
	/// No range check is made here, so any int, including 0 or a negative value, is written as it
	/// is.
	/// </summary>
	public int id;

	public BuyDailyChallengeShopItemRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "BuyDailyChallengeShopItemRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(id);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("id");writer.sb.Append(':');writer.sb.Append(id);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		id=0;
	}

	public static BuyDailyChallengeShopItemRequest create(int id)
	{
		BuyDailyChallengeShopItemRequest re=(BuyDailyChallengeShopItemRequest)BytesControl.createRequest(dataID);
		re.id=id;
		return re;
	}
}
