/*
 * Defines a request message with no payload fields. create fetches an instance by type ID, and
 * serialization writes the base data and an empty object frame.
 */
using ShineEngine;

/// <summary>
/// 摇一摇请求
/// </summary>
public class ShakeRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15892;
	
	/// <summary>
	/// 构造
	/// </summary>
	public ShakeRequest()
	{
		_dataID=ShakeRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "ShakeRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// No fields are written between start and end, so the body is empty.
		int _off_=stream.startWriteObj();
		
		stream.endWriteObj(_off_);
	}
	
	public static ShakeRequest create()
	{
		return (ShakeRequest)BytesControl.createRequest(ShakeRequest.dataID);
	}
}
