/*
 * Stores one savings pot as an id, a currency amount and a full time. It adds framed and unframed
 * binary serialization, copying, equality, text output and a reset to zero for pooling. All four
 * serializers use the declared order int, long, long, and a stream written in one form reads back
 * only through the matching form.
 */
using ShineEngine;

/// <summary>
/// 存钱罐(单独存放每个存钱罐数据,方便维护)
/// </summary>
public class PigSavingPotData:BaseData
{
	/** 存钱罐1（bigstorepigconf） */
	public int potId;
	/** 货币数量 */
	public long currencyNum;
	/** 存满时间 */
	public long savingFullTime;
	
	public const int dataID=6428;
	
	public PigSavingPotData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "PigSavingPotData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned by startReadObj must go to endReadObj. toWriteBytesFull opens and
		// closes its frame the same way.
		int _off6429=stream.startReadObj();
		
		potId=stream.readInt();
		currencyNum=stream.readLong();
		savingFullTime=stream.readLong();
		stream.endReadObj(_off6429);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off6430=stream.startWriteObj();
		
		stream.writeInt(potId);
		stream.writeLong(currencyNum);
		stream.writeLong(savingFullTime);
		stream.endWriteObj(_off6430);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		potId=stream.readInt();
		currencyNum=stream.readLong();
		savingFullTime=stream.readLong();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		stream.writeInt(potId);
		stream.writeLong(currencyNum);
		stream.writeLong(savingFullTime);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is PigSavingPotData))
			return;
		
		PigSavingPotData mData=(PigSavingPotData)data;
		
		potId=mData.potId;
		currencyNum=mData.currencyNum;
		savingFullTime=mData.savingFullTime;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is PigSavingPotData))
			return;
		
		PigSavingPotData mData=(PigSavingPotData)data;
		
		potId=mData.potId;
		currencyNum=mData.currencyNum;
		savingFullTime=mData.savingFullTime;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Unchecked cast: the argument must be a PigSavingPotData. Two pots are equal only when
		// id, currency amount and full time all match.
		PigSavingPotData mData=(PigSavingPotData)data;
		
		if(potId!=mData.potId)
			return false;
		if(currencyNum!=mData.currencyNum)
			return false;
		if(savingFullTime!=mData.savingFullTime)
			return false;
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		
		writer.writeTabs();
		writer.sb.Append("potId");
		writer.sb.Append(':');
		writer.sb.Append(potId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("currencyNum");
		writer.sb.Append(':');
		writer.sb.Append(currencyNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("savingFullTime");
		writer.sb.Append(':');
		writer.sb.Append(savingFullTime);
		writer.writeEnter();
		
	}
	
	
	public override void initDefault()
	{
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Reset for reuse: a released pot reads as id 0 with no currency and a zero full time.
		potId=0;
		currencyNum=0L;
		savingFullTime=0L;
	}
}
