/*
 * Builds an outgoing request with no fields of its own, asking to check for adding a color egg;
 * create returns a pooled instance from BytesControl.
 */
using ShineEngine;

/// <summary>
/// 检测增加彩蛋(gameManager->game)
/// </summary>
public class CheckAddColorEggRequest:HGameRequest
{
	/** 数据ID */
	public const int dataID=15915;

	public CheckAddColorEggRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "CheckAddColorEggRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		// The object body is empty but is still opened and closed, so its framing matches that of
		// the other requests.
		int pos=stream.startWriteObj();
		stream.endWriteObj(pos);
	}

	public static CheckAddColorEggRequest create()
	{
		return (CheckAddColorEggRequest)BytesControl.createRequest(dataID);
	}
}
