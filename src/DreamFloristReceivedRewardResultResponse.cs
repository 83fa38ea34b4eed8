/*
 * Decodes a reward-claim result holding funcId and rewardNum and passes them to
 * hme.dreamFlorist.OnReceivedRewardResultResponse on execute. The text writer and toRelease cover
 * the same two fields.
 */
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 领取花花奖励结果
/// </summary>
[Hotfix]
[Robot]
public class DreamFloristReceivedRewardResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15624;

	/// <summary>
	/// Declared before funcId but read after it. The stream order in toReadBytesFull, not the
	/// declaration order, is what must match the sender.
	/// </summary>
	public int rewardNum;

	public int funcId;

	public DreamFloristReceivedRewardResultResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "DreamFloristReceivedRewardResultResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		funcId=(int)stream.readInt();
		
		rewardNum=(int)stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	/// <summary>
	/// 写入字符串形式
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardNum");
		writer.sb.Append(':');
		writer.sb.Append(rewardNum);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId = 0;
		// Both fields return to 0, so a released instance prints funcId:0 and rewardNum:0.
		this.rewardNum = 0;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.dreamFlorist.OnReceivedRewardResultResponse(funcId,rewardNum);
	}
}
