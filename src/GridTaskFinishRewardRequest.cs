/*
 * Builds the request to claim a daily task reward, carrying a function id and a grid task id.
 * create fetches an instance from BytesControl by dataID and fills both ints. toWriteBytesFull
 * writes funcId then gridTaskId in one object block, and toWriteDataString prints them in the same
 * order.
 */
using ShineEngine;

/// <summary>
/// 领取每日任务奖励
/// </summary>
public class GridTaskFinishRewardRequest:HGameRequest
{
	public const int dataID=16103;

	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;

	/// <summary>
	/// gridTaskId
	/// </summary>
	public int gridTaskId;

	public GridTaskFinishRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "GridTaskFinishRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(funcId);//功能id

		stream.writeInt(gridTaskId);//gridTaskId

		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("gridTaskId");
		writer.sb.Append(':');
		writer.sb.Append(gridTaskId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		gridTaskId=0;
	}

	/// <summary>
	/// 创建实例(请求领取每日任务奖励)
	/// </summary>
	public static GridTaskFinishRewardRequest create(int funcId,int gridTaskId)
	{
		// create assigns both fields, so the request sends exactly the given ids even if the
		// instance held older values.
		GridTaskFinishRewardRequest request=(GridTaskFinishRewardRequest)BytesControl.createRequest(dataID);
		request.funcId=funcId;
		request.gridTaskId=gridTaskId;
		return request;
	}
}
