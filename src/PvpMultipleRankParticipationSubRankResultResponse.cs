/*
 * Decodes the reply to joining a sub-rank of the multiple-rank PVP mode. It carries two ints, the
 * function ID and the sub-rank function ID, read in that order and passed in that order to
 * hme.pvpMultipleRank.OnJoinRankResponse.
 */
using ShineEngine;

public class PvpMultipleRankParticipationSubRankResultResponse : HGameResponse
{
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;
	/// <summary>
	/// 协议ID PvpMultipleRankParticipationSubRankResultResponse
	/// </summary>
	public const int dataID = 15617;
	/// <summary>
	/// 功能ID
	/// </summary>
	public int subRankFuncId;

	/// <summary>
	/// Stores this message's protocol ID in the inherited _dataID field.
	/// </summary>
	public PvpMultipleRankParticipationSubRankResultResponse()
	{
		_dataID = PvpMultipleRankParticipationSubRankResultResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "PvpMultipleRankParticipationSubRankResultResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// Both values are ints, so swapping these two reads would still compile yet silently
		// exchange funcId and subRankFuncId.
		funcId=stream.readInt();//int
		subRankFuncId=stream.readInt();//int
		stream.endReadObj(len);
	}

	///<summary>
	/// 写到数据流(用于根据dataString)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("subRankFuncId");
		writer.sb.Append(':');
		writer.sb.Append(subRankFuncId);//int
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Clearing both IDs returns the object to its constructed state before it goes back to the
		// pool.
		funcId=0;
		subRankFuncId=0;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		hme.pvpMultipleRank.OnJoinRankResponse(funcId,subRankFuncId);
	}
}
