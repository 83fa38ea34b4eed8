/*
 * Holds one remote configuration row: a numeric type, a name, a description and a JSON value kept
 * as raw text. It serializes, copies, compares and prints that row. Fields go on the wire in the
 * order type, name, describe, jsonVal in both the full and the simple forms. The full form only
 * adds the startReadObj/endReadObj or startWriteObj/endWriteObj framing around them.
 */
using ShineEngine;

/// <summary>
/// 游戏配置(gameDB.RemoteConfig)
/// </summary>
public class RemoteConfigData:BaseData
{
	/** 数据类型ID */
	public const int dataID=6193;
	
	/** 类型 */
	public int type;
	
	/** 配置名 */
	public string name;
	
	/** 配置描述 */
	public string describe;
	
	/** jsonVal */
	public string jsonVal;
	
	
	public RemoteConfigData()
	{
		_dataID=6193;
	}
	
	/** 获取数据类名 */
	public override string getDataClassName()
	{
		return "RemoteConfigData";
	}
	
	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The returned value closes the framing in endReadObj, so any new field read has to go
		// before that call and in the same place as in the writer.
		int _nums=stream.startReadObj();
		
		type=stream.readInt();
		
		name=stream.readUTF();
		
		describe=stream.readUTF();
		
		jsonVal=stream.readUTF();
		
		stream.endReadObj(_nums);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(type);
		
		stream.writeUTF(name);
		
		stream.writeUTF(describe);
		
		stream.writeUTF(jsonVal);
		
		stream.endWriteObj(_off1);
	}
	
	/** 读取数据(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Pairs only with toWriteBytesSimple, since neither carries the object framing.
		type=stream.readInt();
		
		name=stream.readUTF();
		
		describe=stream.readUTF();
		
		jsonVal=stream.readUTF();
	}
	
	/** 写入数据(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(type);
		
		stream.writeUTF(name);
		
		stream.writeUTF(describe);
		
		stream.writeUTF(jsonVal);
	}
	
	/** 复制(潜拷贝)(参数不同) */
	protected override void toShadowCopy(BaseData data)
	{
		// All fields are ints or immutable strings, so this shallow copy and the deep copy below
		// produce the same result.
		if(!(data is RemoteConfigData))
			return;
		
		RemoteConfigData mData=(RemoteConfigData)data;
		
		type=mData.type;
		
		name=mData.name;
		
		describe=mData.describe;
		
		jsonVal=mData.jsonVal;
		
	}
	
	/** 复制(深拷贝)(参数不同) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is RemoteConfigData))
			return;
		
		RemoteConfigData mData=(RemoteConfigData)data;
		
		type=mData.type;
		
		name=mData.name;
		
		describe=mData.describe;
		
		jsonVal=mData.jsonVal;
		
	}
	
	/** 比较数据 */
	protected override bool toDataEquals(BaseData data)
	{
		RemoteConfigData mData=(RemoteConfigData)data;
		
		if(type!=mData.type)
			return false;
		// String != compares contents, so two rows with the same text in separate string objects
		// are equal.
		if(name!=mData.name)
			return false;
		if(describe!=mData.describe)
			return false;
		if(jsonVal!=mData.jsonVal)
			return false;
		return true;
	}
	
	/** 日志输出方法 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("name");
		writer.sb.Append(':');
		writer.sb.Append(name);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("describe");
		writer.sb.Append(':');
		writer.sb.Append(describe);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("jsonVal");
		writer.sb.Append(':');
		// jsonVal is appended as raw text without any extra indentation.
		writer.sb.Append(jsonVal);
		writer.writeEnter();
	}
	
	/** 初始化初值 */
	public override void initDefault()
	{
	}
	
	/** 析构方法(供二进制源使用) */
	protected override void toRelease(DataPool pool)
	{
		// Strings reset to empty rather than null.
		type=0;
		
		name="";
		
		describe="";
		
		jsonVal="";
		
	}
}
