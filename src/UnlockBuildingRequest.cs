/*
 * Builds the request with data id 15926, which carries one int, buildId. create fills it on an
 * instance from BytesControl.createRequest. Serialization appends the int after the base content
 * within an object frame, the text form prints "buildId:value", and toRelease zeroes it.
 */
using ShineEngine;

/// <summary>
/// 解锁建筑物地块(15926)
/// </summary>
public class UnlockBuildingRequest:HGameRequest
{
	/** 层ID */
	public int buildId;
	
	
	public UnlockBuildingRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "UnlockBuildingRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// The single int sits inside the frame opened by startWriteObj and closed by endWriteObj.
		stream.writeInt(buildId);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("buildId");
		writer.sb.Append(':');
		writer.sb.Append(buildId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		buildId=0;
	}
	
	public static UnlockBuildingRequest create(int buildId)
	{
		// The cast holds only while BytesControl returns this class for id 15926.
		UnlockBuildingRequest re=(UnlockBuildingRequest)BytesControl.createRequest(UnlockBuildingRequest.dataID);
		re.buildId=buildId;
		return re;
	}
	
	public const int dataID=15926;
}
