/*
 * Builds a request with no payload fields. The constructor tags it with dataID, and create obtains
 * the instance from BytesControl.createRequest using that ID.
 */
using ShineEngine;

/// <summary>
/// 请求生成格子(gameID:101)(BaseSendSMethod
/// </summary>
public class MakeMonoplyPathRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15921;
	
	public MakeMonoplyPathRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "MakeMonoplyPathRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The object block is still opened and immediately closed, giving an empty body after the
		// base data.
		stream.endWriteObj(__contentPos);
	}
	
	public static MakeMonoplyPathRequest create()
	{
		// The cast requires the type registered under dataID to be this class; anything else
		// throws InvalidCastException.
		MakeMonoplyPathRequest re=(MakeMonoplyPathRequest)BytesControl.createRequest(dataID);
		return re;
	}
}
