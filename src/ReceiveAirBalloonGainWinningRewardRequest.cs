/*
 * Builds the client request that claims an air balloon winning reward, identified by function id,
 * stage number and step. create sets the three ints on an instance obtained from BytesControl.
 * toWriteBytesFull sends them in a fixed order, toWriteDataString prints one line each, and
 * toRelease zeroes all three.
 */
using ShineEngine;

/// <summary>
/// 热气球领取GW奖励(ExecuteActivityRequest)
/// </summary>
public class ReceiveAirBalloonGainWinningRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16014;

	/** 1章节一关，2章节两关 */
	public int stageNum;
	/** 功能id */
	public int functionId;
	/** 步骤 */
	public int step;

	public ReceiveAirBalloonGainWinningRewardRequest()
	{
		_dataID=16014;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ReceiveAirBalloonGainWinningRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		// The wire order is functionId, stageNum, step, which differs from the declaration order;
		// for example, create(9,2,1) sends 9, then 2, then 1, and the receiver must read in the
		// same sequence.
		stream.writeInt(functionId);

		stream.writeInt(stageNum);

		stream.writeInt(step);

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

		// step is printed last, matching its position in the binary write above.
		writer.writeTabs();
		writer.sb.Append("step");
		writer.sb.Append(':');
		writer.sb.Append(step);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionId=0;
		stageNum=0;
		// All three are cleared, so a pooled instance does not reuse an old step.
		step=0;
	}

	/** 设置数据 */
	public static ReceiveAirBalloonGainWinningRewardRequest create(int functionId,int stageNum,int step)
	{
		ReceiveAirBalloonGainWinningRewardRequest re=(ReceiveAirBalloonGainWinningRewardRequest)BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.stageNum=stageNum;
		re.step=step;
		return re;
	}
}
