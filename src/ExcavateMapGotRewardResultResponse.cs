/*
 * Decodes a reward result of three ints, funcId, rounds and rewardId, and on execute hands them to
 * hme.excavateMap.setReward. The read, print and reset methods all treat the fields in that same
 * order.
 */
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 获得奖励返回
/// </summary>
[Hotfix]
[Robot]
public class ExcavateMapGotRewardResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15701;

	public int funcId;

	/// <summary>
	/// 挖的轮次数
	/// </summary>
	public int rounds;

	/// <summary>
	/// 奖励id
	/// </summary>
	public int rewardId;

	public ExcavateMapGotRewardResultResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "ExcavateMapGotRewardResultResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// Three ints in the fixed order funcId, rounds, rewardId. Adding a field means adding its
		// read here at the same point the sender writes it.
		funcId=(int)stream.readInt();
		
		rounds=(int)stream.readInt();
		
		rewardId=(int)stream.readInt();
		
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
		writer.sb.Append("rounds");
		writer.sb.Append(':');
		writer.sb.Append(rounds);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardId");
		writer.sb.Append(':');
		writer.sb.Append(rewardId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId = 0;
		this.rounds = 0;
		this.rewardId = 0;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		// The handler here is setReward, called with the three decoded values in read order.
		hme.excavateMap.setReward(funcId,rounds,rewardId);
	}
}
