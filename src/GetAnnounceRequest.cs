/*
 * Builds an outgoing request for announcement information. It carries no fields, so only the base
 * data and an empty object body are written.
 */
using ShineEngine;

/// <summary>
/// 获取公告信息
/// </summary>
public class GetAnnounceRequest:HGameRequest
{
	/** 数据ID */
	public const int dataID=15837;

	public GetAnnounceRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "GetAnnounceRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int pos=stream.startWriteObj();
		stream.endWriteObj(pos);
	}

	public static GetAnnounceRequest create()
	{
		// The instance comes from BytesControl by data ID and is returned without any further
		// setup.
		GetAnnounceRequest re=(GetAnnounceRequest)BytesControl.createRequest(dataID);
		return re;
	}
}
