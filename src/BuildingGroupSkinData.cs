/*
 * Carries seven int fields as one record and supports full and simple binary read and write,
 * shadow and deep copy, equality, a text dump and pool reset. The stream order is id, levelLevel,
 * keys, currUnlockIndex, currUnlockLastKeys, totalScore, winningStreakNum, which differs from the
 * declaration order, and each reader and writer pair must keep that order identical. Every field
 * is a value type, so shadow copy and deep copy give the same result and initDefault has nothing
 * to create.
 */
using ShineEngine;

/// <summary>
/// buildingGorup层 之玩家数据
/// </summary>
public class BuildingGroupSkinData:BaseData
{
	/// <summary>
	/// Copied into _dataID by the constructor, which lets the base type identify this class.
	/// </summary>
	public const int dataID=6234;
	
	/** 等级 */
	public int levelLevel;
	public int id;
	public int keys;
	public int currUnlockIndex;
	public int winningStreakNum;
	public int totalScore;
	public int currUnlockLastKeys;
	public BuildingGroupSkinData()
	{
		_dataID=dataID;
		
	}
	
	public override string getDataClassName()
	{
		return "BuildingGroupSkinData";
	}
	
	/// <summary>
	/// 读取字节流(完整件)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		var _startPos=stream.startReadObj();
		
		// id is read first although it is declared second. Moving any read here without moving its
		// matching write shifts every later field.
		id=stream.readInt();
		
		levelLevel=stream.readInt();
		
		keys=stream.readInt();
		
		currUnlockIndex=stream.readInt();
		
		currUnlockLastKeys=stream.readInt();
		
		totalScore=stream.readInt();
		
		winningStreakNum=stream.readInt();
		
		
		stream.endReadObj(_startPos);
	}
	
	/// <summary>
	/// 写入字节流(完整件)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The full form brackets the fields with object markers, while the simple form writes the
		// same seven ints without them.
		var _startPos=stream.startWriteObj();
		
		stream.writeInt(id);
		
		stream.writeInt(levelLevel);
		
		stream.writeInt(keys);
		
		stream.writeInt(currUnlockIndex);
		
		stream.writeInt(currUnlockLastKeys);
		
		stream.writeInt(totalScore);
		
		stream.writeInt(winningStreakNum);
		
		
		stream.endWriteObj(_startPos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Pairs only with toWriteBytesSimple, because no object markers are read.
		id=stream.readInt();
		
		levelLevel=stream.readInt();
		
		keys=stream.readInt();
		
		currUnlockIndex=stream.readInt();
		
		currUnlockLastKeys=stream.readInt();
		
		totalScore=stream.readInt();
		
		winningStreakNum=stream.readInt();
		
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		
		stream.writeInt(levelLevel);
		
		stream.writeInt(keys);
		
		stream.writeInt(currUnlockIndex);
		
		stream.writeInt(currUnlockLastKeys);
		
		stream.writeInt(totalScore);
		
		stream.writeInt(winningStreakNum);
		
	}
	
	/// <summary>
	/// collect shadow copy data
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Data of any other type is ignored and leaves this instance unchanged.
		if(!(data is BuildingGroupSkinData))
			return;
		
		
		BuildingGroupSkinData mData=(BuildingGroupSkinData)data;
		
		id=mData.id;
		
		levelLevel=mData.levelLevel;
		
		keys=mData.keys;
		
		currUnlockIndex=mData.currUnlockIndex;
		
		currUnlockLastKeys=mData.currUnlockLastKeys;
		
		totalScore=mData.totalScore;
		
		winningStreakNum=mData.winningStreakNum;
		
	}
	
	/// <summary>
	/// 复制数据
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BuildingGroupSkinData))
			return;
		
		
		// Plain assignments are enough for a deep copy because every field is an int.
		BuildingGroupSkinData mData=(BuildingGroupSkinData)data;
		
		id=mData.id;
		
		levelLevel=mData.levelLevel;
		
		keys=mData.keys;
		
		currUnlockIndex=mData.currUnlockIndex;
		
		currUnlockLastKeys=mData.currUnlockLastKeys;
		
		totalScore=mData.totalScore;
		
		winningStreakNum=mData.winningStreakNum;
		
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the argument must be this class. The first differing
		// field ends the comparison.
		BuildingGroupSkinData mData=(BuildingGroupSkinData)data;
		
		if(id!=mData.id)
			return false;
		
		if(levelLevel!=mData.levelLevel)
			return false;
		
		if(keys!=mData.keys)
			return false;
		
		if(currUnlockIndex!=mData.currUnlockIndex)
			return false;
		
		if(currUnlockLastKeys!=mData.currUnlockLastKeys)
			return false;
		
		if(totalScore!=mData.totalScore)
			return false;
		
		if(winningStreakNum!=mData.winningStreakNum)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field becomes one "name:value" line, for example "keys:5".
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("levelLevel");
		writer.sb.Append(':');
		writer.sb.Append(levelLevel);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("keys");
		writer.sb.Append(':');
		writer.sb.Append(keys);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("currUnlockIndex");
		writer.sb.Append(':');
		writer.sb.Append(currUnlockIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("currUnlockLastKeys");
		writer.sb.Append(':');
		writer.sb.Append(currUnlockLastKeys);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("totalScore");
		writer.sb.Append(':');
		writer.sb.Append(totalScore);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("winningStreakNum");
		writer.sb.Append(':');
		writer.sb.Append(winningStreakNum);
		writer.writeEnter();
		
	}
	
	/// <summary>
	/// Left empty because there are no reference fields to allocate.
	/// </summary>
	public override void initDefault()
	{
		
	}
	
	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		// Resets every field to 0 so a pooled instance starts out like a new one.
		id=0;
		
		levelLevel=0;
		
		keys=0;
		
		currUnlockIndex=0;
		
		currUnlockLastKeys=0;
		
		totalScore=0;
		
		winningStreakNum=0;
		
	}
}
