using ShineEngine;

/// <summary>
/// 签到(CW)
/// </summary>
public class SignInCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6465;

	/// <summary>
	/// 构造
	/// </summary>
	public SignInCWData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "SignInCWData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// This class has no fields of its own, yet an empty frame still follows the base fields.
		// The reader and writer must both keep that frame.
		int _readLen=stream.startReadObj();
		
		stream.endReadObj(_readLen);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _writeLenPos=stream.startWriteObj();
		
		stream.endWriteObj(_writeLenPos);
	}

}
