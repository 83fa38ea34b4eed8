/*
 * Builds the request to collect the dealer reward in the card game, with a function id as its only
 * payload. create gets the instance from BytesControl by dataID and sets functionID.
 * toWriteBytesFull writes that value as one int inside an object block after the base fields.
 */
using ShineEngine;

/// <summary>
/// 获取荷官奖励（fia炸金花）
/// </summary>
public class GolderFlowRewardCroupierRequest:HGameRequest
{
	public const int dataID=15942;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	public GolderFlowRewardCroupierRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "GolderFlowRewardCroupierRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(functionID);//功能id

		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		// The dump is a single "functionID:value" line, indented by the writer's current tabs.
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
	}

	/// <summary>
	/// 创建实例(获取荷官奖励)
	/// </summary>
	public static GolderFlowRewardCroupierRequest create(int functionID)
	{
		GolderFlowRewardCroupierRequest request=(GolderFlowRewardCroupierRequest)BytesControl.createRequest(dataID);
		request.functionID=functionID;
		return request;
	}
}
