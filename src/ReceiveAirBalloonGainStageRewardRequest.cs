/*
 * Builds the client request that claims an air balloon stage reward for a function id and a stage
 * number. create assigns both, toWriteBytesFull serializes them, toWriteDataString prints them,
 * and toRelease zeroes them.
 */
using ShineEngine;

/// <summary>
/// 领取热气球阶段奖励(ExecuteActivityRequest)
/// </summary>
public class ReceiveAirBalloonGainStageRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16013;

	/** 章节 */
	public int stageNum;
	/** 功能id */
	public int functionId;

	public ReceiveAirBalloonGainStageRewardRequest()
	{
		_dataID=16013;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ReceiveAirBalloonGainStageRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		// functionId is written before stageNum, even though stageNum is declared first; the wire
		// follows this write order, so create(9,2) sends 9 and then 2.
		stream.writeInt(functionId);

		stream.writeInt(stageNum);

		stream.endWriteObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("stageNum");
		writer.sb.Append(':');
		writer.sb.Append(stageNum);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionId=0;
		stageNum=0;
	}

	/** 设置数据 */
	public static ReceiveAirBalloonGainStageRewardRequest create(int functionId,int stageNum)
	{
		// The parameter order of create, functionId then stageNum, matches the write order rather
		// than the field declaration order.
		ReceiveAirBalloonGainStageRewardRequest re=(ReceiveAirBalloonGainStageRewardRequest)BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.stageNum=stageNum;
		return re;
	}
}
