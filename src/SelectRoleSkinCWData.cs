/*
 * Records a player's choice of an appearance item, a type code plus an id, as offline work data on
 * top of ClientOfflineWorkData. Every override calls the base first, so the base fields lead in
 * both encodings, in copies, in equality and in the text dump, and the two own fields follow in
 * the order type, id.
 */
using ShineEngine;

/// <summary>
/// 选择角色皮肤(CW)(type:类型(1、皮肤,2、发型,3、翅膀,4、种族:鲲鹏,5、时装))
/// </summary>
public class SelectRoleSkinCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6143;
	
	/// <summary>
	/// type:类型(1、皮肤,2、发型,3、翅膀,4、鲲鹏翅膀,5、时装)
	/// </summary>
	public int type;
	
	/// <summary>
	/// 皮肤id
	/// </summary>
	public int id;

	/// <summary>
	/// 构造
	/// </summary>
	public SelectRoleSkinCWData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "SelectRoleSkinCWData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// After the base's full read this class opens its own bracket, so the stream holds the
		// base section followed by a nested section for type and id; toWriteBytesFull must produce
		// the same nesting.
		int _readLen=stream.startReadObj();
		
		type=stream.readInt();
		id=stream.readInt();
		
		stream.endReadObj(_readLen);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _writeLenPos=stream.startWriteObj();
		
		stream.writeInt(type);
		stream.writeInt(id);
		
		stream.endWriteObj(_writeLenPos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		// Simple form: base fields, then type and id with no bracket.
		type=stream.readInt();
		id=stream.readInt();
		
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(type);
		stream.writeInt(id);
		
	}
	
	/// <summary>
	/// 构造影子拷贝
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// The base copy runs before the type check, so a source of another type still has its base
		// fields copied; only type and id are skipped.
		base.toShadowCopy(data);
		if(!(data is SelectRoleSkinCWData))
			return;
		
		SelectRoleSkinCWData dataT=(SelectRoleSkinCWData)data;
		
		type=dataT.type;
		id=dataT.id;
		
	}
	
	/// <summary>
	/// 构造深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if(!(data is SelectRoleSkinCWData))
			return;
		
		SelectRoleSkinCWData dataT=(SelectRoleSkinCWData)data;
		
		type=dataT.type;
		id=dataT.id;
		
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Base fields are compared first; the cast below assumes the same type.
		if(!base.toDataEquals(data))
			return false;
		
		SelectRoleSkinCWData dataT=(SelectRoleSkinCWData)data;
		
		if(this.type!=dataT.type)
			return false;
		
		if(this.id!=dataT.id)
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
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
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
		// Base reset first, then both fields return to 0.
		base.toRelease(pool);
		type=0;
		id=0;
		
	}

}
