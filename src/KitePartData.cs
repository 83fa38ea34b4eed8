/*
 * Carries one integer level and implements the BaseData hooks for it. Both byte formats write only
 * that int, the full one inside a versioned object block. Copying, equality and printing all act
 * on level alone.
 */
using System;
using ShineEngine;

/// <summary>
/// 放风筝玩法数据(auto create)
/// </summary>
public class KitePartData:BaseData
{
	/** id类型(全局唯一ID) */
	public const int dataID=13132;
	
	/** 等级 */
	public int level;
	
	public KitePartData()
	{
		_dataID=13132;
	}
	
	public override String getDataClassName()
	{
		return "KitePartData";
	}
	
	/// <summary>
	/// startReadObj and endReadObj bracket the field so the full format carries its version framing
	/// around it.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _version_=stream.startReadObj();
		//level
		level=stream.readInt();
		
		stream.endReadObj(_version_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _version_=stream.startWriteObj();
		//level
		stream.writeInt(level);
		
		stream.endWriteObj(_version_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		//level
		level=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		//level
		stream.writeInt(level);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is KitePartData))
			return;
		
		KitePartData mData=(KitePartData)data;
		
		// Shadow copy and deep copy do the same thing here because level is a plain int.
		this.level=mData.level;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is KitePartData))
			return;
		
		KitePartData mData=(KitePartData)data;
		
		//level
		this.level=mData.level;
	}
	
	protected override Boolean toDataEquals(BaseData data)
	{
		KitePartData mData=(KitePartData)data;
		//level
		if(this.level!=mData.level)
			return false;
		return true;
		
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		//level
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
	}
	
	/// <summary>
	/// Nothing to set up, because level already holds the int default of 0.
	/// </summary>
	public override void initDefault()
	{
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Resets level to 0 on release so a reused instance starts from 0.
		this.level=0;
	}
}
