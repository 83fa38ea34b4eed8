/*
 * Decodes a reply to buying a daily challenge shop item, carrying only an int id, and on execute
 * passes it to hme.dailyChallenge.onReplyBuyDailyChallengeShopItem. Release resets the id to zero.
 */
using ShineEngine;

/// <summary>
/// 回复购买每日挑战商店道具
/// </summary>
public class ReplyBuyDailyChallengeShopItemResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15412;

	/// <summary>
	/// id(自动化主键)
	/// </summary>
	public int id;

	public ReplyBuyDailyChallengeShopItemResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReplyBuyDailyChallengeShopItemResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _sizeLen=stream.startReadObj();

		// This single int is the whole payload between startReadObj and endReadObj; the text dump
		// prints it as one id line.
		id=stream.readInt();

		stream.endReadObj(_sizeLen);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
	}
	
	protected override void execute()
	{
		hme.dailyChallenge.onReplyBuyDailyChallengeShopItem(id);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.id=0;
	}
}
