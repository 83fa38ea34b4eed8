/*
 * Adds two int grade values to FuncToolData: the highest grade of last week and the current
 * highest, according to the field notes. Both are carried through the two binary formats, copying,
 * equality, text output and release. Each override runs the base class first, so the base fields
 * come before these two, which are always read and written as lastDanGrading then curDanGrading.
 */
using ShineEngine;

public class PlayerDanGradingToolData:FuncToolData
{
	///<summary>
	/// 上周最大段位
	///</summary>
	public int lastDanGrading;
	///<summary>
	/// 当前最大段位
	///</summary>
	public int curDanGrading;
	
	/// <summary>
	/// Must equal the value the constructor assigns to _dataID.
	/// </summary>
	public const int dataID=6302;
	
	public PlayerDanGradingToolData()
	{
		_dataID=6302;
	}
	
	public override string getDataClassName()
	{
		return "PlayerDanGradingToolData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// Begins this class's frame after the base class has read its part; endReadObj receives
		// the saved position.
		int _lastPos=stream.startReadObj();
		lastDanGrading=stream.readInt();
		curDanGrading=stream.readInt();
		stream.endReadObj(_lastPos);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _lastPos=stream.startWriteObj();
		
		stream.writeInt(this.lastDanGrading);
		
		stream.writeInt(this.curDanGrading);
		
		stream.endWriteObj(_lastPos);
	}
	
	/// <summary>
	/// The simple format has no frame of its own: the two ints follow the base data directly.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		lastDanGrading=stream.readInt();
		
		curDanGrading=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(this.lastDanGrading);
		
		stream.writeInt(this.curDanGrading);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		if(!(data is PlayerDanGradingToolData))
			return;
		
		PlayerDanGradingToolData mData=(PlayerDanGradingToolData)data;
		
		this.lastDanGrading=mData.lastDanGrading;
		
		this.curDanGrading=mData.curDanGrading;
	}
	
	/// <summary>
	/// Both fields are ints, so after the base copy this gives the same result as toShadowCopy.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if(!(data is PlayerDanGradingToolData))
			return;
		
		PlayerDanGradingToolData mData=(PlayerDanGradingToolData)data;
		
		this.lastDanGrading=mData.lastDanGrading;
		
		this.curDanGrading=mData.curDanGrading;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		PlayerDanGradingToolData mData=(PlayerDanGradingToolData)data;
		
		if(lastDanGrading!=mData.lastDanGrading)
			return false;
		
		if(curDanGrading!=mData.curDanGrading)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("lastDanGrading");writer.sb.Append(':');writer.sb.Append(this.lastDanGrading);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("curDanGrading");writer.sb.Append(':');writer.sb.Append(this.curDanGrading);writer.writeEnter();
		
	}
	
	public override void initDefault()
	{
		base.initDefault();
	}
	
	/// <summary>
	/// Zeroes both grades after the base class has reset its own fields.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.lastDanGrading=0;
		
		this.curDanGrading=0;
		
	}
}
