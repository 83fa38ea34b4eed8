/*
 * Carries a request to claim a task reward, identified only by functionID, on top of the
 * ClientOfflineWorkData base. Each override calls the base first and then handles functionID, so
 * base data precedes it in the stream. The full form wraps functionID in its own
 * startWriteObj/startReadObj block.
 */
using ShineEngine;

/// <summary>
/// 领取连胜任务奖励
/// </summary>
public class LastWinReceiveTaskRewardCWData:ClientOfflineWorkData
{
	public const int dataID=6319;
	
	public int functionID;
	
	public LastWinReceiveTaskRewardCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "LastWinReceiveTaskRewardCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int position = stream.startReadObj();
		this.functionID=stream.readInt();
		stream.endReadObj(position);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int position = stream.startWriteObj();
		stream.writeInt(this.functionID);
		stream.endWriteObj(position);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		this.functionID=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(this.functionID);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		// Base fields are copied even when data is another type; only the functionID copy is
		// guarded by the check.
		base.toShadowCopy(data);
		if(!(data is LastWinReceiveTaskRewardCWData))
			return;
		
		LastWinReceiveTaskRewardCWData mData=(LastWinReceiveTaskRewardCWData)data;
		
		this.functionID=mData.functionID;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if(!(data is LastWinReceiveTaskRewardCWData))
			return;
		
		LastWinReceiveTaskRewardCWData mData=(LastWinReceiveTaskRewardCWData)data;
		
		this.functionID=mData.functionID;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		// The cast is unchecked and is reached only when the base comparison returns true.
		LastWinReceiveTaskRewardCWData mData=(LastWinReceiveTaskRewardCWData)data;
		
		if(this.functionID!=mData.functionID)
			return false;
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		base.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// functionID returns to 0 after the base resets its own fields, so a pooled object starts
		// clean.
		base.toRelease(pool);
		this.functionID=0;
	}
}
