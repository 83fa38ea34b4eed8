using ShineEngine;

/// <summary>
/// 客户端保持int int数据(Client Save Keep)
/// </summary>
public class SaveKeepIntIntCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 键
	/// </summary>
	public int key;
	/// <summary>
	/// 值
	/// </summary>
	public int value;
	
	/// <summary>
	/// Type ID that the constructor stores in _dataID. Each record type here has its own value.
	/// </summary>
	public const int dataID=6172;
	
	public SaveKeepIntIntCWData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "SaveKeepIntIntCWData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		//父类
		base.toReadBytesFull(stream);
		
		// The base class's fields come first, outside this class's own object wrapper. Reading
		// must call base before its own fields, the same way writing does.
		int _off_=stream.startReadObj();
		//key
		this.key=stream.readInt();
		//value
		this.value=stream.readInt();
		stream.endReadObj(_off_);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		//父类
		base.toWriteBytesFull(stream);
		
		int _off_=stream.startWriteObj();
		//key
		stream.writeInt(this.key);
		//value
		stream.writeInt(this.value);
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		//父类
		base.toReadBytesSimple(stream);
		
		//key
		this.key=stream.readInt();
		//value
		this.value=stream.readInt();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		//父类
		base.toWriteBytesSimple(stream);
		
		//key
		stream.writeInt(this.key);
		//value
		stream.writeInt(this.value);
	}
	
	/// <summary>
	/// The base copy runs before the type check, so a source of another type still passes on its
	/// base fields.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		//父类
		base.toShadowCopy(data);
		
		if(!(data is SaveKeepIntIntCWData))
			return;
			
		SaveKeepIntIntCWData dataT=(SaveKeepIntIntCWData)data;
		
		this.key=dataT.key;
		this.value=dataT.value;
	}
	
	/// <summary>
	/// 复制数据(to)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		//父类
		base.toCopy(data);
		
		if(!(data is SaveKeepIntIntCWData))
			return;
			
		SaveKeepIntIntCWData dataT=(SaveKeepIntIntCWData)data;
		//key
		this.key=dataT.key;
		//value
		this.value=dataT.value;
	}
	
	/// <summary>
	/// 是否数据相同(to)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		//父类
		if(!base.toDataEquals(data))
			return false;
		
		// Reached only after the base fields match. The cast has no type check, so callers must
		// pass a SaveKeepIntIntCWData.
		SaveKeepIntIntCWData dataT=(SaveKeepIntIntCWData)data;
		//key
		if(this.key!=dataT.key)
			return false;
			
		//value
		if(this.value!=dataT.value)
			return false;
			
		return true;
	}
	
	/// <summary>
	/// 写到字符串上(to)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		//父类
		base.toWriteDataString(writer);
		
		//key
		writer.writeTabs();
		writer.sb.Append("key");
		writer.sb.Append(':');
		writer.sb.Append(this.key);
		
		writer.writeEnter();
		//value
		writer.writeTabs();
		writer.sb.Append("value");
		writer.sb.Append(':');
		writer.sb.Append(this.value);
		
		writer.writeEnter();
	}
	
	/// <summary>
	/// This class adds nothing to allocate beyond what the base sets up.
	/// </summary>
	public override void initDefault()
	{
		//父类
		base.initDefault();
		
	}
	
	/// <summary>
	/// 构造函数(进池)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		//父类
		base.toRelease(pool);
		
		// After the base reset, key and value return to 0.
		this.key=0;
		this.value=0;
	}
}
