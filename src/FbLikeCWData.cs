/*
 * Client offline work data with no fields of its own. Its full serializers write and read only the
 * base fields and an empty object frame, and all other behaviour comes from the base class.
 */
using ShineEngine;

/// <summary>
/// FBlike
/// </summary>
public class FbLikeCWData:ClientOfflineWorkData
{
	/** 类型ID */
	public const int dataID=6238;
	
	public FbLikeCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "FbLikeCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1=stream.startWriteObj();
		
		stream.endWriteObj(_off1);
	}
}
