/*
 * Builds the request with data id 15883, which carries one int, functionID. create sets it on an
 * instance from BytesControl.createRequest. toWriteBytesFull writes it after the base content
 * inside an object frame, toWriteDataString prints "functionID:value", and toRelease sets it to 0.
 */
using ShineEngine;

/// <summary>
/// 完成前置功能活动(15883)
/// </summary>
public class RemoveCloseFunEventRequest:HGameRequest
{
	/** 功能活动id */
	public int functionID;
	
	
	public RemoveCloseFunEventRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "RemoveCloseFunEventRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// functionID is the only value inside this frame, closed by endWriteObj using the saved
		// position.
		stream.writeInt(functionID);
		stream.endWriteObj(_pos);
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
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
	}
	
	public static RemoveCloseFunEventRequest create(int functionID)
	{
		// The cast requires BytesControl to map id 15883 to this class.
		RemoveCloseFunEventRequest re=(RemoveCloseFunEventRequest)BytesControl.createRequest(RemoveCloseFunEventRequest.dataID);
		re.functionID=functionID;
		return re;
	}
	
	public const int dataID=15883;
}
