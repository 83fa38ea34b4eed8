using ShineEngine;

/// <summary>
/// 完成dlc建筑任务(cw->s)
/// </summary>
public class CompleteDlcBuildTaskCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6169;
	
	/// <summary>
	/// DlcID
	/// </summary>
	public int dlcId;
	/// <summary>
	/// 参数
	/// </summary>
	public int args=-1;
	
	/// <summary>
	/// 构造函数
	/// </summary>
	public CompleteDlcBuildTaskCWData()
	{
		// Stamps the instance with this type's constant id. Changing dataID changes the id every
		// instance of this message carries.
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "CompleteDlcBuildTaskCWData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _num=stream.startReadObj();
		
		dlcId=stream.readInt();
		
		// args always follows dlcId. Any change to this order must be made in all four read and
		// write methods.
		args=stream.readInt();
		
		stream.endReadObj(_num);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _start_=stream.startWriteObj();
		
		stream.writeInt(dlcId);
		stream.writeInt(args);
		
		stream.endWriteObj(_start_);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		dlcId=stream.readInt();
		
		args=stream.readInt();
		
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(dlcId);
		stream.writeInt(args);
	}
	
	/// <summary>
	/// 复制(潜拷贝)(将自己除基础以外的各属性,全部赋值到目标对象)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		// Data of another type is skipped silently, and the fields stay unchanged.
		if(!(data is CompleteDlcBuildTaskCWData))
			return;
		
		CompleteDlcBuildTaskCWData dataT=(CompleteDlcBuildTaskCWData)data;
		
		dlcId=dataT.dlcId;
		args=dataT.args;
		
	}
	
	/// <summary>
	/// 复制(深拷贝)(将自己除基础以外的各属性,全部克隆/复制创建到目标对象上)(如为空,则创建一个)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is CompleteDlcBuildTaskCWData))
			return;
		
		CompleteDlcBuildTaskCWData dataT=(CompleteDlcBuildTaskCWData)data;
		
		dlcId=dataT.dlcId;
		args=dataT.args;
		
	}
	
	/// <summary>
	/// 是否数据相等(排除基础判定)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		// The cast is unchecked. Data of another type that passes the base check throws
		// InvalidCastException.
		CompleteDlcBuildTaskCWData dataT=(CompleteDlcBuildTaskCWData)data;
		
		if(dlcId!=dataT.dlcId)
			return false;
		if(args!=dataT.args)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("dlcId");
		writer.sb.Append(':');
		writer.sb.Append(dlcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("args");
		writer.sb.Append(':');
		writer.sb.Append(args);
		writer.writeEnter();
		
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// This does not reset args. A new instance starts with args at -1 from the field
		// initializer.
		base.initDefault();
	}
	
	/// <summary>
	/// 惰性释放(每次用完后主动调用,来跟随释放)(new失效或不主动释放均不会释放)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		dlcId=0;
		// args is set to -1, so a reused pooled instance starts with the same args as a newly
		// constructed one.
		args=-1;
		
	}
}
