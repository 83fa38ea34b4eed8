/*
 * Builds the request that asks to claim the reward for one collection entry, carrying a function
 * id and a collection id. The static create takes an instance from BytesControl by dataID and
 * fills both fields. toWriteBytesFull then writes funcId before collectId inside one object block,
 * and toWriteDataString prints them in that same order.
 */
using ShineEngine;

/// <summary>
/// 领取图鉴奖励
/// </summary>
public class FishingGotCollectRewardRequest:HGameRequest
{
	public const int dataID=16133;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	/// <summary>
	/// 图鉴ID
	/// </summary>
	public int collectId;

	public FishingGotCollectRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "FishingGotCollectRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The position returned here must be passed to endWriteObj below, and both ints are
		// written between the two calls.
		int _pos=stream.startWriteObj();

		stream.writeInt(funcId);//功能ID

		stream.writeInt(collectId);//图鉴ID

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
		writer.sb.Append("collectId");
		writer.sb.Append(':');
		writer.sb.Append(collectId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		collectId=0;
	}

	/// <summary>
	/// 创建实例(领取)
	/// </summary>
	public static FishingGotCollectRewardRequest create(int funcId,int collectId)
	{
		FishingGotCollectRewardRequest request=(FishingGotCollectRewardRequest)BytesControl.createRequest(dataID);
		request.funcId=funcId;
		request.collectId=collectId;
		return request;
	}
}
