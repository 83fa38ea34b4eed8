/*
 * Asks for a share reward identified by a single int type code, riding on ClientOfflineWorkData.
 * Each override handles the base part first and then the one field, so both encodings put type
 * after the base data.
 */
using ShineEngine;

/// <summary>
/// 获取分享奖励(CW)
/// </summary>
public class ShareCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6237;
	
	/// <summary>
	/// 分享类型
	/// </summary>
	public int type;

	/// <summary>
	/// 构造
	/// </summary>
	public ShareCWData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ShareCWData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// The type field gets its own bracket after the base's full section; the value from
		// startReadObj must return to endReadObj.
		int _readLen=stream.startReadObj();
		
		type=stream.readInt();
		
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
		
		stream.endWriteObj(_writeLenPos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		// The simple form reads type straight after the base fields, with no bracket.
		type=stream.readInt();
		
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(type);
		
	}
	
	/// <summary>
	/// 构造影子拷贝
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		// Runs after the base copy, so a source of another type still passes its base fields on.
		if(!(data is ShareCWData))
			return;
		
		ShareCWData dataT=(ShareCWData)data;
		
		type=dataT.type;
		
	}
	
	/// <summary>
	/// 构造深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if(!(data is ShareCWData))
			return;
		
		ShareCWData dataT=(ShareCWData)data;
		
		type=dataT.type;
		
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Base equality decides first; only then is type compared.
		if(!base.toDataEquals(data))
			return false;
		
		ShareCWData dataT=(ShareCWData)data;
		
		if(this.type!=dataT.type)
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
		// type resets to 0 once the base has cleared its own state.
		type=0;
		
	}

}
