/*
 * Builds an outgoing request to restore a subscription from an origin ID string and a goods ID.
 * create fills both on a pooled instance. The body is written as the string followed by the int.
 */
using ShineEngine;

/// <summary>
/// 恢复订阅请求(gameManager->game)
/// </summary>
public class RestoreSubRequest:HGameRequest
{
	/** 数据ID */
	public const int dataID=15887;

	public int goodId;

	public string originId;

	public RestoreSubRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "RestoreSubRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int pos=stream.startWriteObj();
		// originId goes first even though goodId is declared first; reading must follow this
		// order.
		stream.writeUTF(originId);
		stream.writeInt(goodId);
		stream.endWriteObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("originId");
		writer.sb.Append(':');
		writer.sb.Append(originId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("goodId");
		writer.sb.Append(':');
		writer.sb.Append(goodId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Release sets originId to an empty string rather than null, and goodId to 0.
		originId="";
		goodId=0;
	}

	public static RestoreSubRequest create(string originId,int goodId)
	{
		RestoreSubRequest re=(RestoreSubRequest)BytesControl.createRequest(dataID);
		re.originId = originId;
		re.goodId = goodId;
		return re;
	}
}
