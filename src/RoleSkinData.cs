using ShineEngine;

/// <summary>
/// 角色皮肤数据
/// </summary>
public class RoleSkinData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6142;
	
	/// <summary>
	/// 皮肤id
	/// </summary>
	public int id;
	
	/// <summary>
	/// 皮肤暂时使用结束时间点 0表示一直使用
	/// </summary>
	public long useEndTime;

	/// <summary>
	/// 构造
	/// </summary>
	public RoleSkinData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "RoleSkinData";
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The stream order is id, then useEndTime. toReadBytesFull and both writers must match it.
		id=stream.readInt();
		useEndTime=stream.readLong();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		stream.writeLong(useEndTime);
	}
	
	/// <summary>
	/// 构造影子拷贝
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type leaves this instance unchanged. Both copy methods copy field
		// for field, since both fields are value types.
		if(!(data is RoleSkinData))
			return;
		
		RoleSkinData dataT=(RoleSkinData)data;
		
		id=dataT.id;
		useEndTime=dataT.useEndTime;
	}
	
	/// <summary>
	/// 构造深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is RoleSkinData))
			return;
		
		RoleSkinData dataT=(RoleSkinData)data;
		
		id=dataT.id;
		useEndTime=dataT.useEndTime;
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// data must be a RoleSkinData, or the cast throws.
		RoleSkinData dataT=(RoleSkinData)data;
		
		if(this.id!=dataT.id)
			return false;
		
		if(this.useEndTime!=dataT.useEndTime)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 转文字描述
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("useEndTime");
		writer.sb.Append(':');
		writer.sb.Append(useEndTime);
		writer.writeEnter();
		
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form wraps the same two fields in an object frame, so full and simple bytes are
		// not interchangeable.
		int _readLen=stream.startReadObj();
		
		id=stream.readInt();
		useEndTime=stream.readLong();
		
		stream.endReadObj(_readLen);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _writeLenPos=stream.startWriteObj();
		
		stream.writeInt(id);
		stream.writeLong(useEndTime);
		
		stream.endWriteObj(_writeLenPos);
	}
	
	/// <summary>
	/// 清空数据(主要用于对象池)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// After release useEndTime is 0, which under the field's rule reads as permanent use.
		id=0;
		useEndTime=0L;
		
	}

}
