/*
 * Builds the request to claim a reward-pool prize, carrying a function id and the pool number.
 * create takes an instance from BytesControl by dataID and fills both fields. toWriteBytesFull
 * writes the function id as an int and the pool number with writeByte, and the text dump prints
 * both in that order.
 */
using ShineEngine;

/// <summary>
/// 领取奖池奖励
/// </summary>
public class ReceiveFlopCardGainRewardRequest:HGameRequest
{
	public const int dataID=15983;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionId;

	/// <summary>
	/// 抽奖池编号
	/// </summary>
	public int rewardIndex;

	public ReceiveFlopCardGainRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ReceiveFlopCardGainRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(functionId);//功能id

		// rewardIndex is an int field but goes out through writeByte, so the receiver must read a
		// byte at this position rather than an int.
		stream.writeByte(rewardIndex);//抽奖池编号

		stream.endWriteObj(_pos);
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
		writer.sb.Append("rewardIndex");
		writer.sb.Append(':');
		writer.sb.Append(rewardIndex);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		rewardIndex=0;
	}

	/// <summary>
	/// 创建实例(领取奖池奖励)
	/// </summary>
	public static ReceiveFlopCardGainRewardRequest create(int functionId,int rewardIndex)
	{
		ReceiveFlopCardGainRewardRequest request=(ReceiveFlopCardGainRewardRequest)BytesControl.createRequest(dataID);
		request.functionId=functionId;
		request.rewardIndex=rewardIndex;
		return request;
	}
}
