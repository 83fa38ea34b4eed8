/*
 * Defines a request with no fields. create only fetches the instance for dataID from BytesControl.
 * No text override exists, so the base class alone decides what is printed.
 */
using ShineEngine;

public class RefAdTaskRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=15875;
	
	public RefAdTaskRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "RefAdTaskRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// An empty object block still follows the base bytes, matching the layout of requests that
		// do have fields.
		int _off1=stream.startWriteObj();
		
		stream.endWriteObj(_off1);
	}
	
	/** 创建 */
	public static RefAdTaskRequest create()
	{
		RefAdTaskRequest re=(RefAdTaskRequest)BytesControl.createRequest(dataID);
		return re;
	}
}
