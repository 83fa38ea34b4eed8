/*
 * Decodes a task-data refresh for a ranking activity: a function id and one embedded
 * AchievementData. execute hands both to hme.subsectionRank.onRefreshTreasureTaskData. The
 * embedded object is read with no presence flag in front of it.
 */
using ShineEngine;

/// <summary>
/// 刷新找图任务数据
/// </summary>
public class RefreshSubsectionRankTaskDataResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15474;
	/**活动功能id**/
	public int functionID;
	/**任务数据**/
	public AchievementData data;

	public RefreshSubsectionRankTaskDataResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "RefreshSubsectionRankTaskDataResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		functionID=stream.readInt();
		
		BaseData _vo1=stream.readDataFullNotNull();
		
		if(_vo1!=null)
		{
			// An AchievementData is kept as it is. A base type of AchievementData is copied into a
			// fresh AchievementData by shadowCopy, and any other type is first reported through
			// stream.throwTypeReadError.
			if(_vo1 is AchievementData)
			{
				data=(AchievementData)_vo1;
			}
			else
			{
				data=new AchievementData();
				
				if(!_vo1.GetType().IsAssignableFrom(typeof(AchievementData)))
				{
					stream.throwTypeReadError(typeof(AchievementData),_vo1.GetType());
				}
				
				data.shadowCopy(_vo1);
			}
		}
		else
		{
			data=null;
		}
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("data");
		writer.sb.Append(':');
		
		if(data!=null)
		{
			data.writeDataString(writer);
		}
		else
		{
			// data can be null after a read, so the dump prints a fixed marker instead of calling
			// writeDataString.
			writer.sb.Append("AchievementData=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		data=null;
	}
	
	protected override void execute() {
		hme.subsectionRank.onRefreshTreasureTaskData(functionID, data);
	}
}
