/*
 * Builds the request to claim a reward for a total number of slot-machine draws, carrying a
 * function id and the index of the reward tier. create fetches an instance from BytesControl by
 * dataID and fills both ints. The writer and the text dump both put functionID before timesIndex.
 */
using ShineEngine;

/// <summary>
/// 领取累计抽奖次数奖励（fai财神老虎机）
/// </summary>
public class FruitSlotsGetSlotTimesRewardRequest:HGameRequest
{
	public const int dataID=15954;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	/// <summary>
	/// 奖励索引
	/// </summary>
	public int timesIndex;

	public FruitSlotsGetSlotTimesRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "FruitSlotsGetSlotTimesRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(functionID);//功能id

		stream.writeInt(timesIndex);//奖励索引

		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("timesIndex");
		writer.sb.Append(':');
		writer.sb.Append(timesIndex);
		// For functionID 5 and timesIndex 2, the dump adds the lines "functionID:5" and
		// "timesIndex:2", each one preceded by the writer's tabs.
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		// Both ints go back to 0 on release, so create must set them again before a reused
		// instance is sent.
		timesIndex=0;
	}

	/// <summary>
	/// 创建实例(请求领取迭代奖励)
	/// </summary>
	public static FruitSlotsGetSlotTimesRewardRequest create(int functionID,int timesIndex)
	{
		FruitSlotsGetSlotTimesRewardRequest request=(FruitSlotsGetSlotTimesRewardRequest)BytesControl.createRequest(dataID);
		request.functionID=functionID;
		request.timesIndex=timesIndex;
		return request;
	}
}
