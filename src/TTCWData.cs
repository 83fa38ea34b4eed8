/*
 * Carries one int value as offline work data on top of ClientOfflineWorkData; every override deals
 * with the base part first and then with value, so value always follows the base data.
 */
using ShineEngine;

/// <summary>
/// 消费值(CW)
/// </summary>
public class TTCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6145;
	
	/// <summary>
	/// 值
	/// </summary>
	public int value;

	/// <summary>
	/// 构造
	/// </summary>
	public TTCWData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "TTCWData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// value sits in its own bracket after the base's full section.
		int _readLen=stream.startReadObj();
		
		value=stream.readInt();
		
		stream.endReadObj(_readLen);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _writeLenPos=stream.startWriteObj();
		
		stream.writeInt(value);
		
		stream.endWriteObj(_writeLenPos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		// In the simple form value follows the base fields with no bracket, e.g. a value of 50
		// adds the single int 50.
		value=stream.readInt();
		
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(value);
		
	}
	
	/// <summary>
	/// 构造影子拷贝
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		// The base copy runs even if the source is another type; value is copied only from a
		// TTCWData.
		if(!(data is TTCWData))
			return;
		
		TTCWData dataT=(TTCWData)data;
		
		value=dataT.value;
		
	}
	
	/// <summary>
	/// 构造深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if(!(data is TTCWData))
			return;
		
		TTCWData dataT=(TTCWData)data;
		
		value=dataT.value;
		
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Equal only when the base parts match and value matches.
		if(!base.toDataEquals(data))
			return false;
		
		TTCWData dataT=(TTCWData)data;
		
		if(this.value!=dataT.value)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 转文字描述
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("value");
		writer.sb.Append(':');
		writer.sb.Append(value);
		writer.writeEnter();
		
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
		
	}

	/// <summary>
	/// 清空数据(主要用于对象池)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// value resets to 0 after the base reset.
		value=0;
		
	}

}
