/*
 * Defines a request message that carries a function ID and a reward index. create fills both on a
 * pooled instance, and toWriteBytesFull writes functionId then rewardIndex. toWriteDataString
 * prints them as labeled lines, and toRelease resets both to 0.
 */
using ShineEngine;

/// <summary>
/// C->S 领取四色拼图游戏场奖励
/// </summary>
public class ReceivePuzzleGameGainRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15933;
	
	/// <summary>
	/// 玩法编号id[key]
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 领取的礼包index
	/// </summary>
	public int rewardIndex;
	
	/// <summary>
	/// 构造
	/// </summary>
	public ReceivePuzzleGameGainRewardRequest()
	{
		_dataID=ReceivePuzzleGameGainRewardRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "ReceivePuzzleGameGainRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The field order inside the frame is the byte layout: functionId first and rewardIndex
		// second. The offset from startWriteObj closes the frame.
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.functionId);
		
		stream.writeInt(this.rewardIndex);
		
		stream.endWriteObj(_off_);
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

		this.functionId=0;
		
		this.rewardIndex=0;
		
    }
	
	public static ReceivePuzzleGameGainRewardRequest create(int functionId,int rewardIndex)
	{
		// For example, create(5,2) yields a body of the ints 5 then 2 after the base data.
		ReceivePuzzleGameGainRewardRequest re=(ReceivePuzzleGameGainRewardRequest)BytesControl.createRequest(ReceivePuzzleGameGainRewardRequest.dataID);
		re.functionId=functionId;
		re.rewardIndex=rewardIndex;
		return re;
	}
}
