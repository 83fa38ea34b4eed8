/*
 * Holds two ints, two floats, two bools and two strings and moves them between byte streams,
 * copies, compares and prints them. Both readers and both writers use one fixed field order
 * (anInt, bInt, aFloat, bFloat, aBoolean, bBoolean, aStr, bStr), which differs from the
 * declaration order; the full variants add a startReadObj/endReadObj or startWriteObj/endWriteObj
 * bracket. toRelease resets every field, while initDefault leaves them as they are.
 */
using ShineEngine;

/// <summary>
/// 首次引导数据(CreateDataSystem)
/// </summary>
public class ReferenceDataData:BaseData
{
	/// <summary>
	/// 1
	/// </summary>
	public bool aBoolean;
	/// <summary>
	/// 1
	/// </summary>
	public float aFloat;
	/// <summary>
	/// 1
	/// </summary>
	public int anInt;
	/// <summary>
	/// shili
	/// </summary>
	public string aStr;
	/// <summary>
	/// 1
	/// </summary>
	public bool bBoolean;
	/// <summary>
	/// 1
	/// </summary>
	public float bFloat;
	/// <summary>
	/// 1
	/// </summary>
	public int bInt;
	/// <summary>
	/// j
	/// </summary>
	public string bStr;
	
	/// <summary>
	/// Type identifier stored in _dataID by the constructor.
	/// </summary>
	public const int dataID=6266;
	
	public ReferenceDataData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ReferenceDataData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Fields are read in stream order, not declaration order: ints, then floats, then
		// booleans, then strings. Any change here must be mirrored in toWriteBytesFull.
		int _off_=stream.startReadObj();
		//anInt
		this.anInt=stream.readInt();
		//bInt
		this.bInt=stream.readInt();
		//aFloat
		this.aFloat=stream.readFloat();
		//bFloat
		this.bFloat=stream.readFloat();
		//aBoolean
		this.aBoolean=stream.readBoolean();
		//bBoolean
		this.bBoolean=stream.readBoolean();
		//aStr
		this.aStr=stream.readUTF();
		//bStr
		this.bStr=stream.readUTF();
		stream.endReadObj(_off_);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The write order must match toReadBytesFull field for field, since the stream carries no
		// field names.
		int _off_=stream.startWriteObj();
		//anInt
		stream.writeInt(this.anInt);
		//bInt
		stream.writeInt(this.bInt);
		//aFloat
		stream.writeFloat(this.aFloat);
		//bFloat
		stream.writeFloat(this.bFloat);
		//aBoolean
		stream.writeBoolean(this.aBoolean);
		//bBoolean
		stream.writeBoolean(this.bBoolean);
		//aStr
		stream.writeUTF(this.aStr);
		//bStr
		stream.writeUTF(this.bStr);
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		//anInt
		this.anInt=stream.readInt();
		//bInt
		this.bInt=stream.readInt();
		//aFloat
		this.aFloat=stream.readFloat();
		//bFloat
		this.bFloat=stream.readFloat();
		//aBoolean
		this.aBoolean=stream.readBoolean();
		//bBoolean
		this.bBoolean=stream.readBoolean();
		//aStr
		this.aStr=stream.readUTF();
		//bStr
		this.bStr=stream.readUTF();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		//anInt
		stream.writeInt(this.anInt);
		//bInt
		stream.writeInt(this.bInt);
		//aFloat
		stream.writeFloat(this.aFloat);
		//bFloat
		stream.writeFloat(this.bFloat);
		//aBoolean
		stream.writeBoolean(this.aBoolean);
		//bBoolean
		stream.writeBoolean(this.bBoolean);
		//aStr
		stream.writeUTF(this.aStr);
		//bStr
		stream.writeUTF(this.bStr);
	}
	
	/// <summary>
	/// Every field is a value type or a string, so this shallow assignment and toCopy leave this
	/// object in the same state.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ReferenceDataData))
			return;
			
		ReferenceDataData dataT=(ReferenceDataData)data;
		
		this.anInt=dataT.anInt;
		this.bInt=dataT.bInt;
		this.aFloat=dataT.aFloat;
		this.bFloat=dataT.bFloat;
		this.aBoolean=dataT.aBoolean;
		this.bBoolean=dataT.bBoolean;
		this.aStr=dataT.aStr;
		this.bStr=dataT.bStr;
	}
	
	/// <summary>
	/// 复制数据(to)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ReferenceDataData))
			return;
			
		ReferenceDataData dataT=(ReferenceDataData)data;
		//anInt
		this.anInt=dataT.anInt;
		//bInt
		this.bInt=dataT.bInt;
		//aFloat
		this.aFloat=dataT.aFloat;
		//bFloat
		this.bFloat=dataT.bFloat;
		//aBoolean
		this.aBoolean=dataT.aBoolean;
		//bBoolean
		this.bBoolean=dataT.bBoolean;
		//aStr
		this.aStr=dataT.aStr;
		//bStr
		this.bStr=dataT.bStr;
	}
	
	/// <summary>
	/// 是否数据相同(to)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast requires data to be a ReferenceDataData. Strings compare by content under !=,
		// and a NaN float never compares equal.
		ReferenceDataData dataT=(ReferenceDataData)data;
		//anInt
		if(this.anInt!=dataT.anInt)
			return false;
			
		//bInt
		if(this.bInt!=dataT.bInt)
			return false;
			
		//aFloat
		if(this.aFloat!=dataT.aFloat)
			return false;
			
		//bFloat
		if(this.bFloat!=dataT.bFloat)
			return false;
			
		//aBoolean
		if(this.aBoolean!=dataT.aBoolean)
			return false;
			
		//bBoolean
		if(this.bBoolean!=dataT.bBoolean)
			return false;
			
		//aStr
		if(this.aStr!=dataT.aStr)
			return false;
			
		//bStr
		if(this.bStr!=dataT.bStr)
			return false;
			
		return true;
	}
	
	/// <summary>
	/// 写到字符串上(to)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		//anInt
		writer.writeTabs();
		// Each field prints as "name:value" on its own line; booleans append as True or False, and
		// a null string appends nothing after the colon.
		writer.sb.Append("anInt");
		writer.sb.Append(':');
		writer.sb.Append(this.anInt);
		
		writer.writeEnter();
		//bInt
		writer.writeTabs();
		writer.sb.Append("bInt");
		writer.sb.Append(':');
		writer.sb.Append(this.bInt);
		
		writer.writeEnter();
		//aFloat
		writer.writeTabs();
		writer.sb.Append("aFloat");
		writer.sb.Append(':');
		writer.sb.Append(this.aFloat);
		
		writer.writeEnter();
		//bFloat
		writer.writeTabs();
		writer.sb.Append("bFloat");
		writer.sb.Append(':');
		writer.sb.Append(this.bFloat);
		
		writer.writeEnter();
		//aBoolean
		writer.writeTabs();
		writer.sb.Append("aBoolean");
		writer.sb.Append(':');
		writer.sb.Append(this.aBoolean);
		
		writer.writeEnter();
		//bBoolean
		writer.writeTabs();
		writer.sb.Append("bBoolean");
		writer.sb.Append(':');
		writer.sb.Append(this.bBoolean);
		
		writer.writeEnter();
		//aStr
		writer.writeTabs();
		writer.sb.Append("aStr");
		writer.sb.Append(':');
		writer.sb.Append(this.aStr);
		
		writer.writeEnter();
		//bStr
		writer.writeTabs();
		writer.sb.Append("bStr");
		writer.sb.Append(':');
		writer.sb.Append(this.bStr);
		
		writer.writeEnter();
	}
	
	/// <summary>
	/// Nothing is set here, so on a new instance the strings stay null until a read, copy or
	/// toRelease fills them.
	/// </summary>
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// 构造函数(进池)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Strings are reset to the empty string rather than null, so after release they differ
		// from a freshly constructed instance, whose strings are null.
		this.anInt=0;
		this.bInt=0;
		this.aFloat=0f;
		this.bFloat=0f;
		this.aBoolean=false;
		this.bBoolean=false;
		this.aStr="";
		this.bStr="";
	}
}
