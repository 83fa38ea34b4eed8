/*
 * Decodes the result of claiming a constellation progress reward as two ints and, on execute,
 * passes them to hme.constellChallenge.OnGetReward. Release resets both to zero.
 */
using ShineEngine;

/// <summary>
/// 领取星座(进度)奖励 结果
/// </summary>
public class ReReceiveConstellRewardResponse:HGameResponse
{
	/// <summary>
	/// 领取的奖励索引
	/// </summary>
	public int rewardIndex;
	/// <summary>
	/// 星座
	/// </summary>
	public int constellation;
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15514;

	public ReReceiveConstellRewardResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReReceiveConstellRewardResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _sizeLen=stream.startReadObj();

		// The wire order is constellation then rewardIndex, the reverse of the field declarations;
		// the text dump follows the wire order.
		constellation=stream.readInt();

		rewardIndex=stream.readInt();

		stream.endReadObj(_sizeLen);
	}
	
	protected override void execute()
	{
		// Arguments go in the order they were read: constellation first, then rewardIndex.
		hme.constellChallenge.OnGetReward(constellation,rewardIndex);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("constellation");
		writer.sb.Append(':');
		writer.sb.Append(constellation);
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
		this.constellation=0;
		this.rewardIndex=0;
	}
}
