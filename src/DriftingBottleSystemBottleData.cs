/*
 * Extends the drifting bottle data with one flag, alreadyBuy, and adds it to each serialization,
 * copy, equality, text dump and pool release hook. Every hook runs the base version first, so the
 * flag always follows the base fields. The full format wraps the flag in its own
 * startReadObj/startWriteObj block, while the simple format writes it as a bare boolean. A reader
 * must use the same format the writer used.
 */
using ShineEngine;

public class DriftingBottleSystemBottleData:DriftingBottleBottleData
{
	/** 数据ID */
	public const int dataID=6221;
	
	/** 是否已购买 */
	public bool alreadyBuy;
	
	public DriftingBottleSystemBottleData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DriftingBottleSystemBottleData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		alreadyBuy=stream.readBoolean();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1=stream.startWriteObj();
		
		stream.writeBoolean(alreadyBuy);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		alreadyBuy=stream.readBoolean();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeBoolean(alreadyBuy);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		// When the source is another type, only the base fields are copied and alreadyBuy keeps
		// its current value.
		if(!(data is DriftingBottleSystemBottleData))
			return;
		
		DriftingBottleSystemBottleData mData=(DriftingBottleSystemBottleData)data;
		
		alreadyBuy=mData.alreadyBuy;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is DriftingBottleSystemBottleData))
			return;
		
		DriftingBottleSystemBottleData mData=(DriftingBottleSystemBottleData)data;
		
		alreadyBuy=mData.alreadyBuy;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		// Cast without a type check: once the base comparison passes, data must be this type or a
		// subclass.
		DriftingBottleSystemBottleData mData=(DriftingBottleSystemBottleData)data;
		
		if(alreadyBuy!=mData.alreadyBuy)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("alreadyBuy");
		writer.sb.Append(':');
		writer.sb.Append(alreadyBuy);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		base.initDefault();
	}
	
	/** 回收 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Reset so that a reused pooled instance starts with the flag off.
		alreadyBuy=false;
	}
}
