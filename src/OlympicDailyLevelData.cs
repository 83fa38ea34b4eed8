/*
 * Holds three int fields and implements the BaseData hooks for them: byte reading and writing in
 * the fixed order nowDay, todayLevel, todayNumberOfPasses, plus copy, equality, text output and
 * reset. The full byte form wraps those three ints in an object bracket and the simple form
 * doesn't, so each reader must only be given bytes from its matching writer.
 */
using ShineEngine;

/// <summary>
/// 奥运会每日关卡信息(AUTO-CREATE)
/// </summary>
public class OlympicDailyLevelData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6450;

	/// <summary>
	/// 最后刷新时间
	/// </summary>
	public int nowDay;

	/// <summary>
	/// 当前关卡
	/// </summary>
	public int todayLevel;

	/// <summary>
	/// 今日通关次数
	/// </summary>
	public int todayNumberOfPasses;

	public OlympicDailyLevelData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "OlympicDailyLevelData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The returned offset must reach endReadObj once all three ints have been read.
		int _off1=stream.startReadObj();
		
		nowDay=stream.readInt();
		
		todayLevel=stream.readInt();
		
		todayNumberOfPasses=stream.readInt();
		stream.endReadObj(_off1);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(nowDay);
		
		stream.writeInt(todayLevel);
		
		stream.writeInt(todayNumberOfPasses);
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		nowDay=stream.readInt();
		
		todayLevel=stream.readInt();
		
		todayNumberOfPasses=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		stream.writeInt(nowDay);
		
		stream.writeInt(todayLevel);
		
		stream.writeInt(todayNumberOfPasses);
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is OlympicDailyLevelData))
			return;
		
		OlympicDailyLevelData mData=(OlympicDailyLevelData)data;
		
		nowDay=mData.nowDay;
		
		todayLevel=mData.todayLevel;
		
		todayNumberOfPasses=mData.todayNumberOfPasses;
	}

	/// <summary>
	/// With only value fields, deep copy does the same as toShadowCopy and simply assigns each int.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is OlympicDailyLevelData))
			return;
		
		OlympicDailyLevelData mData=(OlympicDailyLevelData)data;
		
		nowDay=mData.nowDay;
		
		todayLevel=mData.todayLevel;
		
		todayNumberOfPasses=mData.todayNumberOfPasses;
	}

	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, and the first field that differs returns false.
		OlympicDailyLevelData mData=(OlympicDailyLevelData)data;
		
		if(nowDay!=mData.nowDay)
			return false;
		
		if(todayLevel!=mData.todayLevel)
			return false;
		
		if(todayNumberOfPasses!=mData.todayNumberOfPasses)
			return false;
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("nowDay");
		writer.sb.Append(':');
		writer.sb.Append(nowDay);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("todayLevel");
		writer.sb.Append(':');
		writer.sb.Append(todayLevel);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("todayNumberOfPasses");
		writer.sb.Append(':');
		writer.sb.Append(todayNumberOfPasses);
		writer.writeEnter();
	}

	/// <summary>
	/// Nothing needs allocating, because the three ints start at 0 and hold no references.
	/// </summary>
	public override void initDefault()
	{
	}

	protected override void toRelease(DataPool pool)
	{
		
		// Resets every field to 0, the same state a newly constructed object has.
		nowDay=0;
		
		todayLevel=0;
		
		todayNumberOfPasses=0;
	}
}
