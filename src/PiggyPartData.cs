/*
 * Carries the piggy bank state as eight plain fields: purchase and open flags, accumulated coin
 * count, start, end and next-open times, coin bet, and an activity flag. The simple and full
 * binary forms write and read one fixed field sequence, and the full form only adds a
 * startWriteObj/endWriteObj frame around it. Every field is a value type, so shallow and deep copy
 * do the same thing. toRelease returns each field to zero or false.
 */
using ShineEngine;

/// <summary>
/// 存钱罐
/// </summary>
public class PiggyPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13129;

	/// <summary>
	/// 消耗钻石是否开启
	/// </summary>
	public bool isPurchased;

	/// <summary>
	///当前存钱罐是否开启
	/// </summary>
	public bool isOpen;

	/// <summary>
	/// 当前累计金币
	/// </summary>
	public long accumulatedCoin;

	/// <summary>
	///开启时间
	/// </summary>
	public long startTime;

	/// <summary>
	/// 结束时间
	/// </summary>
	public long endTime;

	/// <summary>
	/// CoinBet
	/// </summary>
	public int coinBet;
	/// <summary>
	/// 活动是否开启
	/// </summary>
	public bool isActivityOpen;
	/// <summary>
	///下次开启时间
	/// </summary>
	public long nextOpenTime;
	public PiggyPartData()
	{
		// Stores this type's id in the inherited _dataID field.
		_dataID=dataID;
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The read order must match toWriteBytesSimple exactly. nextOpenTime comes right after
		// endTime and before coinBet, which differs from the order in which the fields are
		// declared. Reordering either side alone would misread every later field.
		isPurchased=stream.readBoolean();
		isOpen=stream.readBoolean();
		accumulatedCoin=stream.readLong();
		startTime=stream.readLong();
		endTime=stream.readLong();
		nextOpenTime=stream.readLong();
		coinBet=stream.readInt();
		isActivityOpen=stream.readBoolean();

	}
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Writes two booleans, four longs, one int and one boolean, in that order.
		// toReadBytesSimple consumes the same layout.
		stream.writeBoolean(isPurchased);
		stream.writeBoolean(isOpen);
		stream.writeLong(accumulatedCoin);
		stream.writeLong(startTime);
		stream.writeLong(endTime);
		stream.writeLong(nextOpenTime);
		stream.writeInt(coinBet);
		stream.writeBoolean(isActivityOpen);
	}
	/// <summary>
	/// 浅拷贝
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// The type test turns a copy from any other data type into a silent no-op.
		if(!(data is PiggyPartData)) //判断是否不为空
		{
			return;
		}
		
		PiggyPartData mData=(PiggyPartData)data;

		isPurchased=mData.isPurchased;

		isOpen=mData.isOpen;

		accumulatedCoin=mData.accumulatedCoin;

		startTime=mData.startTime;

		endTime=mData.endTime;

		nextOpenTime=mData.nextOpenTime;

		coinBet=mData.coinBet;

		isActivityOpen=mData.isActivityOpen;
	}
	
	/// <summary>
	/// 深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PiggyPartData)) //判断是否不为空
		{
			return;
		}
		
		PiggyPartData mData=(PiggyPartData)data;

		// This matches toShadowCopy field for field, because there is no reference-typed field
		// that would need cloning.
		isPurchased=mData.isPurchased;

		isOpen=mData.isOpen;

		accumulatedCoin=mData.accumulatedCoin;

		startTime=mData.startTime;

		endTime=mData.endTime;

		nextOpenTime=mData.nextOpenTime;

		coinBet=mData.coinBet;

		isActivityOpen=mData.isActivityOpen;

	}

	public override string getDataClassName()
	{
		return "PiggyPartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Reads the same field order as the simple reader, inside the frame whose position
		// startReadObj returns and endReadObj receives back.
		int _crisPos=stream.startReadObj();
		isPurchased=stream.readBoolean();
		isOpen=stream.readBoolean();
		accumulatedCoin=stream.readLong();
		startTime=stream.readLong();
		endTime=stream.readLong();
		nextOpenTime=stream.readLong();
		coinBet=stream.readInt();
		isActivityOpen=stream.readBoolean();

		stream.endReadObj(_crisPos);
	}
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The framed write carries the same eight values in the same order that toReadBytesFull
		// expects.
		int _crisPos=stream.startWriteObj();
		stream.writeBoolean(isPurchased);
		stream.writeBoolean(isOpen);
		stream.writeLong(accumulatedCoin);
		stream.writeLong(startTime);
		stream.writeLong(endTime);
		stream.writeLong(nextOpenTime);
		stream.writeInt(coinBet);
		stream.writeBoolean(isActivityOpen);
		stream.endWriteObj(_crisPos);
	}
	/// <summary>
	/// 数据是否相同
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so data must be a PiggyPartData. The fields are compared in turn,
		// and the first difference returns false.
		PiggyPartData mData=(PiggyPartData)data;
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

		if(coinBet!=mData.coinBet)
			return false;

		if(isActivityOpen!=mData.isActivityOpen)
			return false;

		return true;
	}
	
	/// <summary>
	/// 转文本
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field prints on its own tab-indented name:value line. Booleans use StringBuilder's
		// text, for example isOpen:True.
		writer.writeTabs();writer.sb.Append("isPurchased");writer.sb.Append(':');writer.sb.Append(isPurchased);writer.writeEnter();

		writer.writeTabs();writer.sb.Append("isOpen");writer.sb.Append(':');writer.sb.Append(isOpen);writer.writeEnter();

		writer.writeTabs();writer.sb.Append("accumulatedCoin");writer.sb.Append(':');writer.sb.Append(accumulatedCoin);writer.writeEnter();

		writer.writeTabs();writer.sb.Append("startTime");writer.sb.Append(':');writer.sb.Append(startTime);writer.writeEnter();

		writer.writeTabs();writer.sb.Append("endTime");writer.sb.Append(':');writer.sb.Append(endTime);writer.writeEnter();

		writer.writeTabs();writer.sb.Append("nextOpenTime");writer.sb.Append(':');writer.sb.Append(nextOpenTime);writer.writeEnter();

		writer.writeTabs();writer.sb.Append("coinBet");writer.sb.Append(':');writer.sb.Append(coinBet);writer.writeEnter();

		writer.writeTabs();writer.sb.Append("isActivityOpen");writer.sb.Append(':');writer.sb.Append(isActivityOpen);writer.writeEnter();
	}


	/// <summary>
	/// Nothing to set, because a new instance already starts with every field at false or 0.
	/// </summary>
	public override void initDefault()
	{
		
	}

	protected override void toRelease(DataPool pool)
	{
		// Resets every field to false or 0, so a released instance holds the same values as a
		// newly constructed one.
		isPurchased=false;

		isOpen=false;

		accumulatedCoin=0L;

		startTime=0L;

		endTime=0L;

		nextOpenTime=0L;

		coinBet=0;

		isActivityOpen=false;

	}
}
