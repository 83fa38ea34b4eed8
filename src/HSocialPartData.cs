/*
 * Extends SocialPartData with data ID 13126, adding an empty object section after the base fields
 * in full byte-stream reads and writes.
 */
using ShineEngine;

public class HSocialPartData : SocialPartData
{
	public const int dataID=13126;
	
	public HSocialPartData()
	{
		_dataID=13126;
	}
	
	public override string getDataClassName()
	{
		return "HSocialPartData";
	}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _ = stream.startReadObj();
		
		stream.endReadObj(_);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// Write order must match toReadBytesFull so both sides stay aligned.
		int _ = stream.startWriteObj();
		
		stream.endWriteObj(_);
	}
}
