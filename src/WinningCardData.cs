/*
 * Holds an int progress value and a bool flag, with the BaseData hooks that serialize, copy,
 * compare, print and reset them. Both binary forms write progress and then hasBuff and read them
 * back in that order; the full form wraps them in a startWriteObj/endWriteObj frame.
 */
using ShineEngine;

/// <summary>
/// 集卡数据
/// </summary>
[Hotfix]
public class WinningCardData:BaseData
{
	public const int dataID=6438;
	
	/** 集卡进度 */
	public int progress;
	
	/** 是否有集全buff */
	public bool hasBuff;
	
	public WinningCardData()
	{
		_dataID=dataID;
	}
	
	[Hotfix(false)]
	public override string getDataClassName()
	{
		return "WinningCardData";
	}
	
	/// <summary>
	/// 从二进制流中读取(反序列化)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The value from startReadObj is passed to endReadObj after the last field, pairing with
		// the frame written in toWriteBytesFull.
		int _subLen=stream.startReadObj();
		progress=stream.readInt();
		
		hasBuff=stream.readBoolean();
		
		stream.endReadObj(_subLen);
	}
	
	/// <summary>
	/// 写入二进制流(序列化)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _subLen=stream.startWriteObj();
		stream.writeInt(progress);
		
		stream.writeBoolean(hasBuff);
		
		stream.endWriteObj(_subLen);
	}
	
	/// <summary>
	/// 从简版二进制流中读取(反序列化)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		progress=stream.readInt();
		
		hasBuff=stream.readBoolean();
		
	}
	
	/// <summary>
	/// 写入二进制流(序列化)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(progress);
		
		stream.writeBoolean(hasBuff);
		
	}
	
	/// <summary>
	/// 复制数据(shadow copy)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Any other data type is ignored. With no reference fields, shadow copy and deep copy
		// produce the same result.
		if(!(data is WinningCardData))
			return;
		
		WinningCardData mData=(WinningCardData)data;
		
		progress=mData.progress;
		
		hasBuff=mData.hasBuff;
		
	}
	
	/// <summary>
	/// 复制数据(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is WinningCardData))
			return;
		
		WinningCardData mData=(WinningCardData)data;
		
		progress=mData.progress;
		
		hasBuff=mData.hasBuff;
		
	}
	
	/// <summary>
	/// 数据是否一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// data must be a WinningCardData, or the cast throws InvalidCastException.
		WinningCardData mData=(WinningCardData)data;
		
		if(progress!=mData.progress)
			return false;
		
		if(hasBuff!=mData.hasBuff)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("progress");
		writer.sb.Append(':');
		writer.sb.Append(progress);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("hasBuff");
		writer.sb.Append(':');
		writer.sb.Append(hasBuff);
		
		writer.writeEnter();
	}
	
	/// <summary>
	/// Left empty because neither field is a reference that needs creating.
	/// </summary>
	public override void initDefault()
	{
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		
		// Resets both fields so a released instance holds 0 and false.
		progress=0;
		hasBuff=false;
	}
}
