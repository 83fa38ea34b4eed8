/*
 * Defines a request message with no payload fields. create gets an instance from BytesControl by
 * type ID, and serialization writes the base data followed by an empty object frame.
 */
using ShineEngine;

/// <summary>
/// 刷新道具交付PVE得分请求
/// </summary>
public class GetPVESubmitPropScoreRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15839;
	
	/// <summary>
	/// 构造
	/// </summary>
	public GetPVESubmitPropScoreRequest()
	{
		_dataID=GetPVESubmitPropScoreRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "GetPVESubmitPropScoreRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		stream.endWriteObj(_off_);
	}
	
	public static GetPVESubmitPropScoreRequest create()
	{
		// The cast throws if BytesControl returns an object of another type for this ID.
		return (GetPVESubmitPropScoreRequest)BytesControl.createRequest(GetPVESubmitPropScoreRequest.dataID);
	}
}
