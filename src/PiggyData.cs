/*
 * Keeps the piggy bank state: two flags for purchased and open, an accumulated coin total and
 * three times. It serializes them in framed and unframed binary form, copies and compares them
 * field by field, writes them as text and clears them on release. The full read and write methods
 * come after initDefault but use the same order as the simple ones: two bools, then four longs.
 */
using ShineEngine;

/// <summary>
/// 储钱罐
/// </summary>
public class PiggyData:BaseData
{
	/** 罐子是否购买 */
	public bool isPurchased;
	/** 罐子是否开启 */
	public bool isOpen;
	/** 玩家累计钱数 */
	public long accumulatedCoin;
	/** 开启时间 */
	public long startTime;
	/** 结束时间 */
	public long endTime;
	/** 下一个商品开启的时间 */
	public long nextOpenTime;
	
	public const int dataID=6136;
	
	public PiggyData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "PiggyData";
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// The field order here must match toWriteBytesSimple exactly: two booleans, then
		// accumulatedCoin, startTime, endTime and nextOpenTime.
		isPurchased=stream.readBoolean();
		isOpen=stream.readBoolean();
		accumulatedCoin=stream.readLong();
		startTime=stream.readLong();
		endTime=stream.readLong();
		nextOpenTime=stream.readLong();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		stream.writeBoolean(isPurchased);
		stream.writeBoolean(isOpen);
		stream.writeLong(accumulatedCoin);
		stream.writeLong(startTime);
		stream.writeLong(endTime);
		stream.writeLong(nextOpenTime);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is PiggyData))
			return;
		
		PiggyData mData=(PiggyData)data;
		
		// Shadow copy and full copy are identical here because every field is a bool or a long, so
		// the two instances share no reference.
		isPurchased=mData.isPurchased;
		isOpen=mData.isOpen;
		accumulatedCoin=mData.accumulatedCoin;
		startTime=mData.startTime;
		endTime=mData.endTime;
		nextOpenTime=mData.nextOpenTime;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is PiggyData))
			return;
		
		PiggyData mData=(PiggyData)data;
		
		isPurchased=mData.isPurchased;
		isOpen=mData.isOpen;
		accumulatedCoin=mData.accumulatedCoin;
		startTime=mData.startTime;
		endTime=mData.endTime;
		nextOpenTime=mData.nextOpenTime;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Assumes the argument is a PiggyData; the cast throws otherwise. Checks the flags first,
		// then the four longs, and stops at the first difference.
		PiggyData mData=(PiggyData)data;
		
		if(isPurchased!=mData.isPurchased)
			return false;
		if(isOpen!=mData.isOpen)
			return false;
		if(accumulatedCoin!=mData.accumulatedCoin)
			return false;
		if(startTime!=mData.startTime)
			return false;
		if(endTime!=mData.endTime)
			return false;
		if(nextOpenTime!=mData.nextOpenTime)
			return false;
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		
		writer.writeTabs();
		writer.sb.Append("isPurchased");
		writer.sb.Append(':');
		// StringBuilder.Append on a bool writes True or False, so the dump shows the flags in that
		// form.
		writer.sb.Append(isPurchased);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		writer.sb.Append(isOpen);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("accumulatedCoin");
		writer.sb.Append(':');
		writer.sb.Append(accumulatedCoin);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("startTime");
		writer.sb.Append(':');
		writer.sb.Append(startTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("endTime");
		writer.sb.Append(':');
		writer.sb.Append(endTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("nextOpenTime");
		writer.sb.Append(':');
		writer.sb.Append(nextOpenTime);
		writer.writeEnter();
		
	}
	
	
	public override void initDefault()
	{
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Framed read: the fields are read between startReadObj and endReadObj, using the offset
		// returned by the first call.
		int _off6137=stream.startReadObj();
		
		isPurchased=stream.readBoolean();
		isOpen=stream.readBoolean();
		accumulatedCoin=stream.readLong();
		startTime=stream.readLong();
		endTime=stream.readLong();
		nextOpenTime=stream.readLong();
		
		stream.endReadObj(_off6137);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off6138=stream.startWriteObj();
		
		stream.writeBoolean(isPurchased);
		stream.writeBoolean(isOpen);
		stream.writeLong(accumulatedCoin);
		stream.writeLong(startTime);
		stream.writeLong(endTime);
		stream.writeLong(nextOpenTime);
		
		stream.endWriteObj(_off6138);
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Back to defaults for pooling: not purchased, not open, zero coins and zero times.
		isPurchased=false;
		isOpen=false;
		accumulatedCoin=0L;
		startTime=0L;
		endTime=0L;
		nextOpenTime=0L;
	}
}
