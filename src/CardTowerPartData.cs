/*
 * Stores a single int, progress, and implements the engine's data contract for it. Both byte
 * formats write just that int, and the full format adds an object frame around it. Copying,
 * comparing, printing and releasing all act on that one field.
 */
using ShineEngine;

/// <summary>
/// 集卡玩法部分数据
/// </summary>
public class CardTowerPartData:BaseData
{
	/// <summary>
	/// 数据编号
	/// </summary>
	public const int dataID=13112;

	/// <summary>
	/// 进度
	/// </summary>
	public int progress;
	
	/// <summary>
	/// Puts the class's data number into _dataID.
	/// </summary>
	public CardTowerPartData()
	{
		_dataID=dataID;
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		progress=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(progress);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is CardTowerPartData))
			return;
		
		CardTowerPartData mData=(CardTowerPartData)data;
		
		progress=mData.progress;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is CardTowerPartData))
			return;
		
		CardTowerPartData mData=(CardTowerPartData)data;
		
		progress=mData.progress;
		
	}
	
	public override string getDataClassName()
	{
		return "CardTowerPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _startPos=stream.startReadObj();
		
		progress=stream.readInt();
		
		stream.endReadObj(_startPos);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		
		stream.writeInt(progress);
		
		stream.endWriteObj(_startPos);
	}
	
	/// <summary>
	/// data is cast without a type check, so it has to be a CardTowerPartData or the cast throws.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		CardTowerPartData mData=(CardTowerPartData)data;
		
		if(progress!=mData.progress)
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
	}
	
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// Resets progress to 0 for reuse by the pool, and initDefault has nothing to set.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		progress=0;
		
	}
	
}
