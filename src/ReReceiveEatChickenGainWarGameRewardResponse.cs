/*
 * Decodes a war-game reward response of functionId and warGameNum, and on execute passes them to
 * hme.eatChicken.gainWarGameRewardResponse. The printed label is functionId, following the field
 * name.
 */
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 领取吃鸡公会战奖励返回
/// </summary>
[Hotfix]
[Robot]
public class ReReceiveEatChickenGainWarGameRewardResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15598;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionId;

	/// <summary>
	/// 累计吃鸡数量
	/// </summary>
	public int warGameNum;

	public ReReceiveEatChickenGainWarGameRewardResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "ReReceiveEatChickenGainWarGameRewardResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		functionId=(int)stream.readInt();
		
		// warGameNum follows functionId on the wire, and the two reads must stay in that order.
		warGameNum=(int)stream.readInt();
		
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
		
		writer.writeTabs();
		writer.sb.Append("warGameNum");
		writer.sb.Append(':');
		writer.sb.Append(warGameNum);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId = 0;
		// Both ints go back to 0 on release, so a reused instance carries no old count.
		this.warGameNum = 0;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.eatChicken.gainWarGameRewardResponse(functionId, warGameNum);
	}
}
