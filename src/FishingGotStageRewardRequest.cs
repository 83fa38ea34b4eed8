/*
 * Builds the request that asks to claim a stage reward, identified only by a function id. create
 * gets the instance from BytesControl by dataID and sets funcId, which toWriteBytesFull writes as
 * a single int inside one object block.
 */
using ShineEngine;

/// <summary>
/// 领取阶段奖励
/// </summary>
public class FishingGotStageRewardRequest:HGameRequest
{
	public const int dataID=16134;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	public FishingGotStageRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "FishingGotStageRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(funcId);//功能ID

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
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Because release sets funcId back to 0, a request handed out again holds 0 until create
		// sets a new id.
		funcId=0;
	}

	/// <summary>
	/// 创建实例(领取阶段奖励)
	/// </summary>
	public static FishingGotStageRewardRequest create(int funcId)
	{
		FishingGotStageRewardRequest request=(FishingGotStageRewardRequest)BytesControl.createRequest(dataID);
		request.funcId=funcId;
		return request;
	}
}
