/*
 * Defines a request message with no payload fields. create fetches an instance by type ID, and
 * serialization writes the base data and an empty object frame.
 */
using ShineEngine;

/// <summary>
/// 刷新小猪
/// </summary>
public class RefreshPiggyRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15881;
	
	/// <summary>
	/// 构造
	/// </summary>
	public RefreshPiggyRequest()
	{
		_dataID=RefreshPiggyRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "RefreshPiggyRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		stream.endWriteObj(_off_);
	}
	
	public static RefreshPiggyRequest create()
	{
		// The cast throws if createRequest returns another type for this ID.
		return (RefreshPiggyRequest)BytesControl.createRequest(RefreshPiggyRequest.dataID);
	}
}
