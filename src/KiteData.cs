/*
 * Stores a single integer level and serializes, copies, compares and prints it through the
 * BaseData hooks.
 */
using ShineEngine;

public class KiteData:BaseData
{
	public const int dataID=6163;
	
	/** 等级 */
	public int level;
	
	public KiteData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "KiteData";
	}
	
	/// <summary>
	/// The full form wraps the one int in object markers while toReadBytesSimple reads the bare
	/// int, so each reader must be paired with the writer of its own form.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		level=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(level);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		level=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(level);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is KiteData))
			return;
		
		KiteData mData=(KiteData)data;
		
		level=mData.level;
	}
	
	/// <summary>
	/// With only an int field, this deep copy does the same as toShadowCopy.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is KiteData))
			return;
		
		KiteData mData=(KiteData)data;
		
		level=mData.level;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		KiteData mData=(KiteData)data;
		
		if(level!=mData.level)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
	}
	
	/// <summary>
	/// Leaves level untouched; a new instance already starts at zero.
	/// </summary>
	public override void initDefault()
	{
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Resets level so a pooled instance starts again at zero.
		level=0;
	}
}
