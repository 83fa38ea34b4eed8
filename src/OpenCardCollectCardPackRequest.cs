/*
 * Packs a function id and a card pack id under message id 16034. create sets both on an instance
 * from BytesControl, and the byte writer puts funId then cardPackId into one object frame. The
 * dump prints both, and toRelease clears them to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 开启卡包(1点网络)
/// </summary>
public class OpenCardCollectCardPackRequest:HGameRequest
{
	/// <summary>
	/// This field sits above the constant, yet it is still the first value written.
	/// </summary>
	public int funId;
	public const int dataID=16034;

	public int cardPackId;

	public OpenCardCollectCardPackRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "OpenCardCollectCardPackRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(funId);
		// create(3, 40) yields the ints 3 and 40, in this order, after the base data.
		stream.writeInt(cardPackId);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funId");writer.sb.Append(':');writer.sb.Append(funId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("cardPackId");writer.sb.Append(':');writer.sb.Append(cardPackId);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funId=0;
		cardPackId=0;
	}

	public static OpenCardCollectCardPackRequest create(int funId,int cardPackId)
	{
		OpenCardCollectCardPackRequest re=(OpenCardCollectCardPackRequest)BytesControl.createRequest(dataID);
		re.funId=funId;
		re.cardPackId=cardPackId;
		return re;
	}
}
