/*
 * Serializable pair of an int key and a long value, handled the same way as other generated data
 * classes. The full form wraps both fields in a start/end object block, the simple form writes
 * them bare, and every read consumes the int before the long. Copy and shadow copy assign the two
 * fields, and equality compares both.
 */
using ShineEngine;

/// <summary>
/// int - long结构
/// </summary>
public class IntLongData:BaseData
{
	public const int dataID=6133;
	
	/// <summary>
	/// A new instance starts with key -1. toRelease sets it to 0 rather than -1, and initDefault
	/// leaves it unchanged.
	/// </summary>
	public int key=-1;
	
	public long value;
	
	
	public IntLongData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "IntLongData";
	}
	
	/// <summary>
	/// 读字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_=stream.startReadObj();
		
		key=stream.readInt();
		// readLong must match the writeLong used for value, or every later field in the stream
		// shifts.
		value=stream.readLong();
		
		stream.endReadObj(_off_);
	}
	
	/// <summary>
	/// 写字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		
		stream.writeInt(key);
		stream.writeLong(value);
		
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// 读字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		key=stream.readInt();
		value=stream.readLong();
	}
	
	/// <summary>
	/// 写字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(key);
		stream.writeLong(value);
	}
	
	/// <summary>
	/// 复制数据(潜拷贝)(两边皆为本地调用,所以可以做潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is IntLongData))
			return;
		
		IntLongData mData=(IntLongData)data;
		
		key=mData.key;
		value=mData.value;
	}
	
	/// <summary>
	/// 复制数据
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is IntLongData))
			return;
		
		IntLongData mData=(IntLongData)data;
		
		//key
		key=mData.key;
		
		//value
		value=mData.value;
		
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast assumes data is an IntLongData; no type test is made here.
		IntLongData mData=(IntLongData)data;
		
		if(key!=mData.key)
			return false;
		
		if(value!=mData.value)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 写入字符串形式
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		//key
		writer.writeTabs();writer.sb.Append("key");writer.sb.Append(':');writer.sb.Append(key);
		writer.writeEnter();
		//value
		writer.writeTabs();writer.sb.Append("value");writer.sb.Append(':');writer.sb.Append(value);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// After this, key is 0 and value is 0L, so a released object differs from a freshly
	/// constructed one in key.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		//key
		key=0;
		//value
		value=0L;
	}
}
