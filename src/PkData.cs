/*
 * Holds a player's PK state: join time, next allowed join time, rounds, level, robot id and
 * current round score. The BaseData overrides serialize it in framed and unframed binary form,
 * copy it, compare it, print it and zero it on release. Every serializer, copy, compare and dump
 * puts robotId before currRoundScore, which is not the declared order.
 */
using ShineEngine;

/// <summary>
/// pk数据
/// </summary>
public class PkData:BaseData
{
	/** 上次开始参与竞技的时间（玩家最后一次加入竞技的时间） */
	public long joinTime;
	/** 下次可参与竞技的时间 */
	public long nextCanJoinTime;
	/** 回合数 */
	public int rounds;
	/** 段位等级 */
	public int level;
	/** 当前回合分数 */
	public long currRoundScore;
	/** 机器人id */
	public int robotId;
	
	public const int dataID=6458;
	
	public PkData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "PkData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Reads between startReadObj and endReadObj using the returned offset. The order of reads
		// must mirror toWriteBytesFull, which writes robotId (an int) before currRoundScore (a
		// long).
		int _off6459=stream.startReadObj();
		
		joinTime=stream.readLong();
		nextCanJoinTime=stream.readLong();
		rounds=stream.readInt();
		level=stream.readInt();
		robotId=stream.readInt();
		currRoundScore=stream.readLong();
		stream.endReadObj(_off6459);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off6460=stream.startWriteObj();
		
		stream.writeLong(joinTime);
		stream.writeLong(nextCanJoinTime);
		stream.writeInt(rounds);
		stream.writeInt(level);
		stream.writeInt(robotId);
		stream.writeLong(currRoundScore);
		stream.endWriteObj(_off6460);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Unframed form of the same six fields in the same order. It must be paired only with
		// toWriteBytesSimple.
		joinTime=stream.readLong();
		nextCanJoinTime=stream.readLong();
		rounds=stream.readInt();
		level=stream.readInt();
		robotId=stream.readInt();
		currRoundScore=stream.readLong();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		stream.writeLong(joinTime);
		stream.writeLong(nextCanJoinTime);
		stream.writeInt(rounds);
		stream.writeInt(level);
		stream.writeInt(robotId);
		stream.writeLong(currRoundScore);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		// Any source that is not a PkData is ignored. Because all fields are values, shadow copy
		// and toCopy give the same result.
		if(!(data is PkData))
			return;
		
		PkData mData=(PkData)data;
		
		joinTime=mData.joinTime;
		nextCanJoinTime=mData.nextCanJoinTime;
		rounds=mData.rounds;
		level=mData.level;
		robotId=mData.robotId;
		currRoundScore=mData.currRoundScore;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is PkData))
			return;
		
		PkData mData=(PkData)data;
		
		joinTime=mData.joinTime;
		nextCanJoinTime=mData.nextCanJoinTime;
		rounds=mData.rounds;
		level=mData.level;
		robotId=mData.robotId;
		currRoundScore=mData.currRoundScore;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The cast assumes a PkData argument; any other type throws InvalidCastException. A single
		// mismatched field makes the result false.
		PkData mData=(PkData)data;
		
		if(joinTime!=mData.joinTime)
			return false;
		if(nextCanJoinTime!=mData.nextCanJoinTime)
			return false;
		if(rounds!=mData.rounds)
			return false;
		if(level!=mData.level)
			return false;
		if(robotId!=mData.robotId)
			return false;
		if(currRoundScore!=mData.currRoundScore)
			return false;
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		
		writer.writeTabs();
		writer.sb.Append("joinTime");
		writer.sb.Append(':');
		writer.sb.Append(joinTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("nextCanJoinTime");
		writer.sb.Append(':');
		writer.sb.Append(nextCanJoinTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rounds");
		writer.sb.Append(':');
		writer.sb.Append(rounds);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("robotId");
		writer.sb.Append(':');
		writer.sb.Append(robotId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("currRoundScore");
		writer.sb.Append(':');
		writer.sb.Append(currRoundScore);
		writer.writeEnter();
		
	}
	
	
	public override void initDefault()
	{
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Zeros all six fields so a pooled PkData starts with no join times, round 0, level 0 and
		// no score.
		joinTime=0L;
		nextCanJoinTime=0L;
		rounds=0;
		level=0;
		robotId=0;
		currRoundScore=0L;
	}
}
