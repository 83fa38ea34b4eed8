/*
 * Sends two ints, constellation and rewardIndex, under message 15956. create sets both on an
 * instance from BytesControl, and the byte writer emits them in that order inside one object
 * frame. The dump prints each on its own line, and toRelease clears both to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取星座任务(1点网络)
/// </summary>
public class ReceiveConstellRewardRequest:HGameRequest
{
	public const int dataID=15956;

	public int constellation;
	public int rewardIndex;

	public ReceiveConstellRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "ReceiveConstellRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		// constellation is written before rewardIndex, so create(6, 2) sends 6 then 2.
		stream.writeInt(constellation);
		stream.writeInt(rewardIndex);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("constellation");writer.sb.Append(':');writer.sb.Append(constellation);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("rewardIndex");writer.sb.Append(':');writer.sb.Append(rewardIndex);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		constellation=0;
		rewardIndex=0;
	}

	public static ReceiveConstellRewardRequest create(int constellation,int rewardIndex)
	{
		ReceiveConstellRewardRequest re=(ReceiveConstellRewardRequest)BytesControl.createRequest(dataID);
		re.constellation=constellation;
		re.rewardIndex=rewardIndex;
		return re;
	}
}
