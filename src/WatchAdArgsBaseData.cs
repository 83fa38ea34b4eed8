using ShineEngine;

/// <summary>
/// 看广告参数基础数据
/// </summary>
public class WatchAdArgsBaseData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6282;

	/// <summary>
	/// 构造
	/// </summary>
	public WatchAdArgsBaseData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "WatchAdArgsBaseData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// This class has no fields, but the full form still reads and writes an empty frame. The
		// reader and writer must stay paired.
		int _readLen=stream.startReadObj();
		
		stream.endReadObj(_readLen);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _writeLenPos=stream.startWriteObj();
		
		stream.endWriteObj(_writeLenPos);
	}

}
