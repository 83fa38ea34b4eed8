/*
 * Stores an activity ID and an end time and implements the BaseData serialization, copy, equality,
 * debug text and release hooks for them. Both fields are plain values, so toShadowCopy and toCopy
 * do the same work. Every reader must take the int before the long to match the writers.
 */
using ShineEngine;

/// <summary>
/// 活动 返场活动数据
/// </summary>
public class ActivityReturnEncoreData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6291;

	/// <summary>
	/// 活动ID
	/// </summary>
	public int activityId;

	/// <summary>
	/// 结束时间
	/// </summary>
	public long endTime;

	public ActivityReturnEncoreData()
	{
		_dataID=dataID;
	}


	public override string getDataClassName()
	{
		return "ActivityReturnEncoreData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form wraps the two fields in an object block whose length from startReadObj is
		// handed back to endReadObj; the simple form reads the same int and then the long without
		// that wrapper.
		int len=stream.startReadObj();
		
		activityId=stream.readInt();

		endTime=stream.readLong();
		
		stream.endReadObj(len);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();
		
		stream.writeInt(activityId);

		stream.writeLong(endTime);
		
		stream.endWriteObj(pos);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		activityId=stream.readInt();

		endTime=stream.readLong();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(activityId);

		stream.writeLong(endTime);
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ActivityReturnEncoreData))
			return;
		
		ActivityReturnEncoreData mData=(ActivityReturnEncoreData)data;

		activityId=mData.activityId;

		endTime=mData.endTime;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is ActivityReturnEncoreData))
			return;
		
		ActivityReturnEncoreData mData=(ActivityReturnEncoreData)data;

		activityId=mData.activityId;

		endTime=mData.endTime;
	}

	protected override bool toDataEquals(BaseData data)
	{
		ActivityReturnEncoreData mData=(ActivityReturnEncoreData)data;

		if(activityId!=mData.activityId)
			return false;

		if(endTime!=mData.endTime)
			return false;
		
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("activityId");
		writer.sb.Append(':');
		writer.sb.Append(activityId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("endTime");
		writer.sb.Append(':');
		writer.sb.Append(endTime);
		writer.writeEnter();
	}
	
	/// <summary>
	/// Both fields are value types that already start at zero, so there is nothing to allocate.
	/// </summary>
	public override void initDefault()
	{
	}

	protected override void toRelease(DataPool pool)
	{
		// Puts the fields back to the zero values a new instance has.
		activityId=0;

		endTime=0L;
	}
}
