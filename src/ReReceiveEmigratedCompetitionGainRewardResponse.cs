/*
 * Decodes a single int, functionId, and on execute passes it to
 * hme.emigratedCompetition.OnReceiveEmigratedCompetitionGainRewardResponse. The message carries no
 * other data.
 */
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 领取回归赛奖励
/// </summary>
[Hotfix]
[Robot]
public class ReReceiveEmigratedCompetitionGainRewardResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15378;

	public int functionId;

	public ReReceiveEmigratedCompetitionGainRewardResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "ReReceiveEmigratedCompetitionGainRewardResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// functionId is the only field between startReadObj and endReadObj.
		functionId=(int)stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	/// <summary>
	/// 写入字符串形式
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		// Reset to 0 on release, so a reused instance carries no old id.
		this.functionId = 0;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.emigratedCompetition.OnReceiveEmigratedCompetitionGainRewardResponse(functionId);
	}
}
