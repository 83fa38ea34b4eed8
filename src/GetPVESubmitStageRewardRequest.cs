/*
 * Defines a request message that carries a function ID and a stage-reward index, both ints. create
 * fills a pooled instance, and toWriteBytesFull writes functionId then index. toWriteDataString
 * prints both as labeled lines, and toRelease resets both to 0.
 */
using ShineEngine;

/// <summary>
/// 领取道具交付PVE分段奖励请求
/// </summary>
public class GetPVESubmitStageRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15971;
	
	/// <summary>
	/// 功能ID[key]
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 分段奖励索引
	/// </summary>
	public int index;
	
	/// <summary>
	/// 构造
	/// </summary>
	public GetPVESubmitStageRewardRequest()
	{
		_dataID=GetPVESubmitStageRewardRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "GetPVESubmitStageRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The two ints are written in this fixed order inside one object frame; swapping them
		// changes the byte layout.
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.functionId);
		
		stream.writeInt(this.index);
		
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
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		// Zeroing returns the instance to its default state before the pool reuses it.
		this.functionId=0;
		
		this.index=0;
		
    }
	
	public static GetPVESubmitStageRewardRequest create(int functionId,int index)
	{
		GetPVESubmitStageRewardRequest re=(GetPVESubmitStageRewardRequest)BytesControl.createRequest(GetPVESubmitStageRewardRequest.dataID);
		re.functionId=functionId;
		re.index=index;
		return re;
	}
}
