/*
 * Carries one entry of the competition member list as eight int or long fields, with no containers
 * or references. It implements the same BaseData hooks as its parent and reads and writes the
 * fields in declaration order, in both the full (object-wrapped) and simple forms. Because every
 * field is a value, shallow copy and deep copy do the same thing.
 */
using ShineEngine;
public class EmigratedCompetitionMemberData:BaseData
{
    /// <summary>
    /// Type number; the constructor writes the same value into _dataID, so keep both equal.
    /// </summary>
    public const int dataID=6334;
    /// <summary> 类型 </summary>
    public int type;
    /// <summary> trackId </summary>
    public int trackId;
    /// <summary> 名次 </summary>
    public int rank;
    /// <summary> 得分 </summary>
    public int score;
    /// <summary> 机器人id </summary>
    public int robotId;
    /// <summary> 机器人达成最高积分时间 </summary>
    public long robotAchieveMaxScoreTime;
    /// <summary> 机器人完成入侵赛时长（分钟） </summary>
    public int robotFinishCompetitionMinutes;
    /// <summary> 机器人配置表id </summary>
    public int robotDataId;
    public EmigratedCompetitionMemberData()
    {
        _dataID=6334;
    }
    
    /// <summary>
    /// Returns a fixed literal, independent of the runtime type name.
    /// </summary>
    public override string getDataClassName()
    {
        return "EmigratedCompetitionMemberData";
    }
    
    /// <summary>
    /// 读取字节流(完整版)
    /// </summary>
    protected override void toReadBytesFull(BytesReadStream stream)
    {
        // The startReadObj result goes back to endReadObj. The eight reads between must follow the
        // exact order and widths of toWriteBytesFull, where robotAchieveMaxScoreTime is the only
        // long.
        int _subLen=stream.startReadObj();
        type=stream.readInt();
        trackId=stream.readInt();
        rank=stream.readInt();
        score=stream.readInt();
        robotId=stream.readInt();
        robotAchieveMaxScoreTime=stream.readLong();
        robotFinishCompetitionMinutes=stream.readInt();
        robotDataId=stream.readInt();
        stream.endReadObj(_subLen);
    }
    
    /// <summary>
    /// 写入字节流(完整版)
    /// </summary>
    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        // Writes the same eight fields in the order the readers expect; changing one side alone
        // shifts every later field.
        int _subLen=stream.startWriteObj();
        stream.writeInt(type);
        stream.writeInt(trackId);
        stream.writeInt(rank);
        stream.writeInt(score);
        stream.writeInt(robotId);
        stream.writeLong(robotAchieveMaxScoreTime);
        stream.writeInt(robotFinishCompetitionMinutes);
        stream.writeInt(robotDataId);
        stream.endWriteObj(_subLen);
    }
    
    /// <summary>
    /// 读取字节流(简版)
    /// </summary>
    protected override void toReadBytesSimple(BytesReadStream stream)
    {
        // Same field sequence without the object wrapper; pairs with toWriteBytesSimple.
        type=stream.readInt();
        trackId=stream.readInt();
        rank=stream.readInt();
        score=stream.readInt();
        robotId=stream.readInt();
        robotAchieveMaxScoreTime=stream.readLong();
        robotFinishCompetitionMinutes=stream.readInt();
        robotDataId=stream.readInt();
    }
    
    /// <summary>
    /// 写入字节流(简版)
    /// </summary>
    protected override void toWriteBytesSimple(BytesWriteStream stream)
    {
        stream.writeInt(type);
        stream.writeInt(trackId);
        stream.writeInt(rank);
        stream.writeInt(score);
        stream.writeInt(robotId);
        stream.writeLong(robotAchieveMaxScoreTime);
        stream.writeInt(robotFinishCompetitionMinutes);
        stream.writeInt(robotDataId);
    }
    
    /// <summary>
    /// 转换为影子拷贝(只做浅层拷贝)
    /// </summary>
    protected override void toShadowCopy(BaseData data)
    {
        // Returns without change when data is another type; otherwise it assigns all eight fields.
        if(!(data is EmigratedCompetitionMemberData))
            return;
        EmigratedCompetitionMemberData mData=(EmigratedCompetitionMemberData)data;
        type=mData.type;
        trackId=mData.trackId;
        rank=mData.rank;
        score=mData.score;
        robotId=mData.robotId;
        robotAchieveMaxScoreTime=mData.robotAchieveMaxScoreTime;
        robotFinishCompetitionMinutes=mData.robotFinishCompetitionMinutes;
        robotDataId=mData.robotDataId;
    }
    
    /// <summary>
    /// 复制数据(返回是否成功)
    /// </summary>
    protected override void toCopy(BaseData data)
    {
        // Identical to toShadowCopy because no field holds a reference.
        if(!(data is EmigratedCompetitionMemberData))
            return;
        EmigratedCompetitionMemberData mData=(EmigratedCompetitionMemberData)data;
        type=mData.type;
        trackId=mData.trackId;
        rank=mData.rank;
        score=mData.score;
        robotId=mData.robotId;
        robotAchieveMaxScoreTime=mData.robotAchieveMaxScoreTime;
        robotFinishCompetitionMinutes=mData.robotFinishCompetitionMinutes;
        robotDataId=mData.robotDataId;
    }
    
    protected override bool toDataEquals(BaseData data)
    {
        // The cast is unchecked, so a non-member argument raises InvalidCastException. All eight
        // fields must match, and the first difference returns false.
        EmigratedCompetitionMemberData mData=(EmigratedCompetitionMemberData)data;
        if(type!=mData.type)
            return false;
        if(trackId!=mData.trackId)
            return false;
        if(rank!=mData.rank)
            return false;
        if(score!=mData.score)
            return false;
        if(robotId!=mData.robotId)
            return false;
        if(robotAchieveMaxScoreTime!=mData.robotAchieveMaxScoreTime)
            return false;
        if(robotFinishCompetitionMinutes!=mData.robotFinishCompetitionMinutes)
            return false;
        if(robotDataId!=mData.robotDataId)
            return false;
        return true;
    }
    
    /// <summary>
    /// 写到数据字符串
    /// </summary>
    protected override void toWriteDataString(DataWriter writer)
    {
        // Prints each field as a tabbed name:value line in declaration order.
        writer.writeTabs();
        writer.sb.Append("type");
        writer.sb.Append(':');
        writer.sb.Append(type);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("trackId");
        writer.sb.Append(':');
        writer.sb.Append(trackId);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("rank");
        writer.sb.Append(':');
        writer.sb.Append(rank);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("score");
        writer.sb.Append(':');
        writer.sb.Append(score);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("robotId");
        writer.sb.Append(':');
        writer.sb.Append(robotId);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("robotAchieveMaxScoreTime");
        writer.sb.Append(':');
        writer.sb.Append(robotAchieveMaxScoreTime);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("robotFinishCompetitionMinutes");
        writer.sb.Append(':');
        writer.sb.Append(robotFinishCompetitionMinutes);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("robotDataId");
        writer.sb.Append(':');
        writer.sb.Append(robotDataId);
        writer.writeEnter();
    }
    
    /// <summary>
    /// 初始化初值
    /// </summary>
    public override void initDefault()
    {
    }
    
    /// <summary>
    /// 执行回收
    /// </summary>
    protected override void toRelease(DataPool pool)
    {
        // Zeroes every field so a pooled instance starts clean; initDefault has nothing to set
        // because there are no containers.
        type=0;
        trackId=0;
        rank=0;
        score=0;
        robotId=0;
        robotAchieveMaxScoreTime=0L;
        robotFinishCompetitionMinutes=0;
        robotDataId=0;
    }
}
