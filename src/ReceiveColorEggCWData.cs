/*
 * Extends ClientOfflineWorkData with a single int id. Each override calls the base class first and
 * then handles id, so in every stream form the base fields come before id. Copy and shadow copy
 * both assign id, and equality requires the base check to pass before comparing id. Release resets
 * id to 0 after the base release.
 */
using ShineEngine;

/// <summary>
/// 收取彩蛋奖励请求(auto gen by tools)
/// </summary>
public class ReceiveColorEggCWData:ClientOfflineWorkData
{
	/// <summary>
	/// Type id that the constructor stores in _dataID.
	/// </summary>
	public const int dataID=6255;
	
	/// <summary>
	/// 收取的Id
	/// </summary>
	public int id;
	
	
	public ReceiveColorEggCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReceiveColorEggCWData";
	}
	
	/// <summary>
	/// 读字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// The base fields have been read before this block opens, and id is its only content.
		int _off_=stream.startReadObj();
		
		id=stream.readInt();
		
		stream.endReadObj(_off_);
	}
	
	/// <summary>
	/// 写字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		stream.writeInt(id);
		
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// 读字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		// The simple form reads id right after the base fields, with no block markers.
		id=stream.readInt();
	}
	
	/// <summary>
	/// 写字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(id);
	}
	
	/// <summary>
	/// 复制数据(潜拷贝)(两边皆为本地调用,所以可以做潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Base fields are copied even when data is another type; only id is then skipped.
		base.toShadowCopy(data);
		
		if(!(data is ReceiveColorEggCWData))
			return;
		
		ReceiveColorEggCWData mData=(ReceiveColorEggCWData)data;
		
		id=mData.id;
	}
	
	/// <summary>
	/// 复制数据
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is ReceiveColorEggCWData))
			return;
		
		ReceiveColorEggCWData mData=(ReceiveColorEggCWData)data;
		
		//id
		id=mData.id;
		
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// A false result from the base comparison ends the check before the cast and before id is
		// compared.
		if(!base.toDataEquals(data))
			return false;
		
		ReceiveColorEggCWData mData=(ReceiveColorEggCWData)data;
		
		if(id!=mData.id)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 写入字符串形式
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		//id
		writer.writeTabs();writer.sb.Append("id");writer.sb.Append(':');writer.sb.Append(id);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		// id is left at its default of 0; only the base is initialised.
		base.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//id
		id=0;
	}
}
