/*
 * Carries three integer extras of a level result through the data framework's binary, copy,
 * equality, debug-text and pool hooks: a streak bonus multiplier, a leftover card count and a
 * streak star count. The class derives from BaseData directly and none of its overrides calls a
 * base version. Both binary forms therefore hold just the three ints, with the full form adding
 * the object bracket. Every method handles the fields in the order streakBonusTimes, spareCardNum,
 * streakStarCount, which is the wire order and differs from the declaration order.
 */
using ShineEngine;


/// <summary>
/// 额外结果内容
/// </summary>
public class LevelResultAdditionalData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6262;
	
	/// <summary>
	/// 剩余卡片数量（对局战力对局奖励用）
	/// </summary>
	public int spareCardNum;
	
	/// <summary>
	/// 连胜星级数
	/// </summary>
	public int streakStarCount;
	
	/// <summary>
	/// 连胜奖励倍数
	/// </summary>
	public int streakBonusTimes;	
	
	/// <summary>
	/// 构造
	/// </summary>
	public LevelResultAdditionalData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "LevelResultAdditionalData";
	}
	
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int len=stream.startReadObj();
		// Must mirror toWriteBytesFull exactly: three ints in the same order. Adding a field means
		// changing both read methods and both write methods together.
		streakBonusTimes=stream.readInt();
		spareCardNum=stream.readInt();
		streakStarCount=stream.readInt();
		stream.endReadObj(len);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();
		stream.writeInt(streakBonusTimes);
		stream.writeInt(spareCardNum);
		stream.writeInt(streakStarCount);
		stream.endWriteObj(pos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		streakBonusTimes=stream.readInt();
		spareCardNum=stream.readInt();
		streakStarCount=stream.readInt();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(streakBonusTimes);
		stream.writeInt(spareCardNum);
		stream.writeInt(streakStarCount);
	}
	
	/// <summary>
	/// 复制数据(常规浅拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is LevelResultAdditionalData))
			return;
		
		LevelResultAdditionalData mData=(LevelResultAdditionalData)data;
		// With only int fields, this shallow copy and toCopy produce the same result.
		streakBonusTimes=mData.streakBonusTimes;
		spareCardNum=mData.spareCardNum;
		streakStarCount=mData.streakStarCount;
	}
	
	/// <summary>
	/// 复制数据(复杂深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is LevelResultAdditionalData))
			return;
		
		LevelResultAdditionalData mData=(LevelResultAdditionalData)data;
		streakBonusTimes=mData.streakBonusTimes;
		spareCardNum=mData.spareCardNum;
		streakStarCount=mData.streakStarCount;
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Returns false at the first differing field; the cast expects a LevelResultAdditionalData
		// and throws InvalidCastException for any other type.
		LevelResultAdditionalData mData=(LevelResultAdditionalData)data;

		if(streakBonusTimes!=mData.streakBonusTimes)
			return false;
		if(spareCardNum!=mData.spareCardNum)
			return false;
		if(streakStarCount!=mData.streakStarCount)
			return false;
		return true;
	}
	
	/// <summary>
	/// 转换数据组(write data's param toString)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("streakBonusTimes");
		writer.sb.Append(':');
		writer.sb.Append(streakBonusTimes);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("spareCardNum");
		writer.sb.Append(':');
		writer.sb.Append(spareCardNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("streakStarCount");
		writer.sb.Append(':');
		writer.sb.Append(streakStarCount);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
	}

	/// <summary>
	/// 回归对象池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Zeroes all three counters, which are also the values a new instance starts with, so
		// initDefault has nothing to set.
		streakBonusTimes=0;
		spareCardNum=0;
		streakStarCount=0;
	}
}
