/*
 * Defines a request message with no payload fields. create obtains an instance by type ID, and
 * toWriteBytesFull emits the base data plus an empty object frame.
 */
using ShineEngine;

/// <summary>
/// 刷新PVP阵营得分请求
/// </summary>
public class GetPVPCampScoreRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15917;
	
	/// <summary>
	/// 构造
	/// </summary>
	public GetPVPCampScoreRequest()
	{
		// The type ID set here is the one create asks createRequest for.
		_dataID=GetPVPCampScoreRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "GetPVPCampScoreRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		stream.endWriteObj(_off_);
	}
	
	public static GetPVPCampScoreRequest create()
	{
		return (GetPVPCampScoreRequest)BytesControl.createRequest(GetPVPCampScoreRequest.dataID);
	}
}
