/*
 * Defines a request message with no payload fields. create fetches an instance by type ID, and
 * serialization writes the base data and an empty object frame.
 */
using ShineEngine;

/// <summary>
/// 获取雷达信息请求
/// </summary>
public class GetRadarInfoRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15847;
	
	/// <summary>
	/// 构造
	/// </summary>
	public GetRadarInfoRequest()
	{
		_dataID=GetRadarInfoRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "GetRadarInfoRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		// Nothing sits between start and end, so the body is an empty object.
		stream.endWriteObj(_off_);
	}
	
	public static GetRadarInfoRequest create()
	{
		return (GetRadarInfoRequest)BytesControl.createRequest(GetRadarInfoRequest.dataID);
	}
}
