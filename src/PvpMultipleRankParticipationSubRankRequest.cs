/*
 * Defines a request message that carries a function ID and a sub-rank function ID. create fills
 * both on a pooled instance, and toWriteBytesFull writes funcId then subRankFuncId.
 * toWriteDataString prints them as labeled lines, and toRelease resets both to 0.
 */
using ShineEngine;

/// <summary>
/// 多排行榜活动右侧区域参与一个子排行榜
/// </summary>
public class PvpMultipleRankParticipationSubRankRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=16050;
	
	/// <summary>
	/// 功能ID[key]
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 子排行榜id
	/// </summary>
	public int subRankFuncId;
	
	/// <summary>
	/// 构造
	/// </summary>
	public PvpMultipleRankParticipationSubRankRequest()
	{
		_dataID=PvpMultipleRankParticipationSubRankRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "PvpMultipleRankParticipationSubRankRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// Both ints share one object frame. funcId must stay first, because the write order is the
		// byte layout.
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.funcId);
		
		stream.writeInt(this.subRankFuncId);
		
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// After the base class output, each field goes on its own line as name, colon and value, for
	/// example funcId:3 and then subRankFuncId:7.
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
		writer.sb.Append("subRankFuncId");
		writer.sb.Append(':');
		writer.sb.Append(subRankFuncId);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		this.funcId=0;
		
		this.subRankFuncId=0;
		
    }
	
	public static PvpMultipleRankParticipationSubRankRequest create(int funcId,int subRankFuncId)
	{
		PvpMultipleRankParticipationSubRankRequest re=(PvpMultipleRankParticipationSubRankRequest)BytesControl.createRequest(PvpMultipleRankParticipationSubRankRequest.dataID);
		re.funcId=funcId;
		re.subRankFuncId=subRankFuncId;
		return re;
	}
}
