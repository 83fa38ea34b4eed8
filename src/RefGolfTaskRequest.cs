/*
 * Builds the request to refresh the task list, and it has no payload of its own. create only
 * fetches the instance from BytesControl by dataID, and toWriteBytesFull opens and closes an empty
 * object block after the base fields.
 */
using ShineEngine;

/// <summary>
/// 刷新任务
/// </summary>
public class RefGolfTaskRequest:HGameRequest
{
	public const int dataID=15876;

	public RefGolfTaskRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "RefGolfTaskRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.endWriteObj(_pos);
	}

	/// <summary>
	/// 创建实例(请求刷新任务)
	/// </summary>
	public static RefGolfTaskRequest create()
	{
		RefGolfTaskRequest request=(RefGolfTaskRequest)BytesControl.createRequest(dataID);
		return request;
	}
}
