/*
 * Extends ScenePartData with data ID 13125, adding an empty object section after the base fields
 * in full byte-stream reads and writes.
 */
using ShineEngine;

public class HScenePartData : ScenePartData
{
	public const int dataID=13125;
	
	public HScenePartData()
	{
		_dataID=13125;
	}
	
	public override string getDataClassName()
	{
		return "HScenePartData";
	}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// Read order mirrors toWriteBytesFull: base fields first, then this section.
		int _ = stream.startReadObj();
		
		stream.endReadObj(_);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _ = stream.startWriteObj();
		
		stream.endWriteObj(_);
	}
}
