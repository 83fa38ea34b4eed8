/*
 * Defines a request message that carries a function ID and a robot score as two ints. create fills
 * a pooled instance, and toWriteBytesFull writes funcId then robotScore. toWriteDataString prints
 * each as a labeled line, and toRelease zeroes both.
 */
using ShineEngine;

/// <summary>
/// 拉对比领奖请求
/// </summary>
public class PkGotRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=16129;
	
	/// <summary>
	/// 功能ID[key]
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 机器人得分
	/// </summary>
	public int robotScore;
	
	/// <summary>
	/// 构造
	/// </summary>
	public PkGotRewardRequest()
	{
		_dataID=PkGotRewardRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "PkGotRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The write order, funcId then robotScore, is the byte layout; the frame offset must be
		// passed to endWriteObj.
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.funcId);
		
		stream.writeInt(this.robotScore);
		
		stream.endWriteObj(_off_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("robotScore");
		writer.sb.Append(':');
		writer.sb.Append(robotScore);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		this.funcId=0;
		
		this.robotScore=0;
		
    }
	
	public static PkGotRewardRequest create(int funcId,int robotScore)
	{
		// The cast throws if the ID maps to another type. Both fields are then set straight from
		// the arguments with no range check.
		PkGotRewardRequest re=(PkGotRewardRequest)BytesControl.createRequest(PkGotRewardRequest.dataID);
		re.funcId=funcId;
		re.robotScore=robotScore;
		return re;
	}
}
