/*
 * Defines a request message with no fields of its own. create obtains an instance by type ID, and
 * toWriteBytesFull emits only the base data and an empty object frame.
 */
using ShineEngine;

/// <summary>
/// 交付道具请求
/// </summary>
public class CommitPVPCampItemRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15916;
	
	/// <summary>
	/// 构造
	/// </summary>
	public CommitPVPCampItemRequest()
	{
		_dataID=CommitPVPCampItemRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "CommitPVPCampItemRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The object frame is opened and closed at once, so the body carries no fields.
		int _off_=stream.startWriteObj();
		
		stream.endWriteObj(_off_);
	}
	
	public static CommitPVPCampItemRequest create()
	{
		return (CommitPVPCampItemRequest)BytesControl.createRequest(CommitPVPCampItemRequest.dataID);
	}
}
