/*
 * Builds the request with data id 15928, which carries one int, groupIndex. create takes an
 * instance from BytesControl.createRequest and fills the field. toWriteBytesFull writes the int
 * after the base content inside an object frame, toWriteDataString prints "groupIndex:value", and
 * toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 手动关闭功能活动(15928)
/// </summary>
public class ManualCloseFunEventRequest:HGameRequest
{
	/** 展示组序号 */
	public int groupIndex;
	
	
	public ManualCloseFunEventRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "ManualCloseFunEventRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// The int is written between the paired frame calls; endWriteObj uses the position that
		// startWriteObj returned.
		stream.writeInt(groupIndex);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("groupIndex");
		writer.sb.Append(':');
		writer.sb.Append(groupIndex);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		groupIndex=0;
	}
	
	public static ManualCloseFunEventRequest create(int groupIndex)
	{
		// The cast only succeeds if BytesControl returns this class for id 15928.
		ManualCloseFunEventRequest re=(ManualCloseFunEventRequest)BytesControl.createRequest(ManualCloseFunEventRequest.dataID);
		re.groupIndex=groupIndex;
		return re;
	}
	
	public const int dataID=15928;
}
