/*
 * Serializable pair of two ints, key and value. The full form wraps them in a start/end object
 * block, the simple form writes them bare, and both read them back key first. Copy and shadow copy
 * each assign the two ints, equality compares both, and release resets them to 0.
 */
using ShineEngine;

/// <summary>
/// int - int结构(auto gen by tools)
/// </summary>
public class IntIntData:BaseData
{
	/// <summary>
	/// Type id that the constructor stores in _dataID.
	/// </summary>
	public const int dataID=6382;
	
	public int key;
	public int value;
	
	
	public IntIntData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "IntIntData";
	}
	
	/// <summary>
	/// 读字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_=stream.startReadObj();
		
		// Must read in the same key-then-value order that toWriteBytesFull writes.
		key=stream.readInt();
		value=stream.readInt();
		
		stream.endReadObj(_off_);
	}
	
	/// <summary>
	/// 写字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		
		stream.writeInt(key);
		stream.writeInt(value);
		
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// 读字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		key=stream.readInt();
		value=stream.readInt();
	}
	
	/// <summary>
	/// 写字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(key);
		stream.writeInt(value);
	}
	
	/// <summary>
	/// 复制数据(潜拷贝)(两边皆为本地调用,所以可以做潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is IntIntData))
			return;
		
		IntIntData mData=(IntIntData)data;
		
		key=mData.key;
		value=mData.value;
	}
	
	/// <summary>
	/// 复制数据
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is IntIntData))
			return;
		
		IntIntData mData=(IntIntData)data;
		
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
		// The direct cast relies on the caller passing an IntIntData; no type test is made here.
		IntIntData mData=(IntIntData)data;
		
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
	
	/// <summary>
	/// Nothing is set, since both ints already start at 0.
	/// </summary>
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// Resets both fields to 0, which matches a newly built instance.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		//key
		key=0;
		//value
		value=0;
	}
}
