/*
 * Defines a request message with no payload fields. create fetches an instance by type ID, and
 * serialization writes the base data and an empty object frame.
 */
using ShineEngine;

/// <summary>
/// 获取摇一摇信息请求
/// </summary>
public class GetShakeInfoRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15849;
	
	/// <summary>
	/// 构造
	/// </summary>
	public GetShakeInfoRequest()
	{
		_dataID=GetShakeInfoRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "GetShakeInfoRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		stream.endWriteObj(_off_);
	}
	
	public static GetShakeInfoRequest create()
	{
		// The cast throws if createRequest returns another type for this ID.
		return (GetShakeInfoRequest)BytesControl.createRequest(GetShakeInfoRequest.dataID);
	}
}
