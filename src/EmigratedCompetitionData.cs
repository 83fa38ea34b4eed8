/*
 * Holds competition state (score, win streak, turn, rewarded turns and a member list) and moves it
 * through the ShineEngine BaseData hooks. Byte-stream reading and writing come in a full form,
 * wrapped in startReadObj/endReadObj, and a simple form without that wrapper. Each reader must
 * consume fields in exactly the order its matching writer produces them. The two container fields
 * are reused by reads and copies when present and created when null, while toRelease nulls them.
 * Members are nested EmigratedCompetitionMemberData objects that are serialized, cloned and
 * compared through their own hooks.
 */
using ShineEngine;
public class EmigratedCompetitionData:BaseData
{
    /// <summary> 入侵赛参与时间 </summary>
    public long joinActivityTime;
    /// <summary>
    /// Type number for this class; the constructor writes the same value into _dataID, so the two
    /// must be changed together.
    /// </summary>
    public const int dataID=6333;
    /// <summary> 连胜场次 </summary>
    public int winningStreakNum;
    /// <summary> 当前分数 </summary>
    public int curScore;
    /// <summary> 最高分数 </summary>
    public int curLv;
    /// <summary> 最高分达成时间 </summary>
    public long achieveMaxScoreTime;
    /// <summary> 已领取奖励的场次 </summary>
    public ShineEngine.IntSet gainRewardTurnSet;
    /// <summary> 成员列表 </summary>
    public ShineEngine.SList<EmigratedCompetitionMemberData> memberList;
    /// <summary>
    /// Carried through readFloat/writeFloat and compared with an exact != in toDataEquals, so
    /// values that differ only by rounding count as unequal.
    /// </summary>
    public float currCharge;
    /// <summary> 当前分组类型 </summary>
    public int currGroupType;
    /// <summary> 当前场次 </summary>
    public int curTurn;
    /// <summary>
    /// Stamps the instance with the type number from dataID; the set and list stay null until
    /// initDefault, a read or toCopy creates them.
    /// </summary>
    public EmigratedCompetitionData()
    {
        _dataID=6333;
    }
    
    /// <summary>
    /// Returns a fixed literal rather than the runtime type name, so renaming the class leaves this
    /// string unchanged.
    /// </summary>
    public override string getDataClassName()
    {
        return "EmigratedCompetitionData";
    }
    
    /// <summary>
    /// 读取字节流(完整版)
    /// </summary>
    protected override void toReadBytesFull(BytesReadStream stream)
    {
        // The value from startReadObj is handed back to endReadObj at the end; everything between
        // must read the same fields in the same order that toWriteBytesFull writes them.
        int _subLen=stream.startReadObj();
        joinActivityTime=stream.readLong();
        winningStreakNum=stream.readInt();
        curScore=stream.readInt();
        curLv=stream.readInt();
        // curTurn is read here, after curLv, even though it is declared last; the writers put it
        // in the same position, so both sides must move together.
        curTurn=stream.readInt();
        achieveMaxScoreTime=stream.readLong();
        int len;
        //IntSet
        len=stream.readLen();
        if(gainRewardTurnSet!=null)
        {
            gainRewardTurnSet.clear();
            gainRewardTurnSet.ensureCapacity(len);
        }
        else
        {
            // With no existing set a new one is created, so after a read this field is never null.
            gainRewardTurnSet=new IntSet();
        }
        IntSet gainRewardTurnSet_temp=gainRewardTurnSet;
        // Counts down from len-1 only to run len times; the index itself is unused. For len 0
        // nothing is read and the set stays empty.
        for(int gainRewardTurnSet_i=len - 1;gainRewardTurnSet_i >= 0;--gainRewardTurnSet_i)
        {
            int gainRewardTurnSet_k;
            gainRewardTurnSet_k=stream.readInt();
            gainRewardTurnSet_temp.add(gainRewardTurnSet_k);
        }
        // List
        len=stream.readLen();
        if(memberList!=null)
        {
            memberList.clear();
            memberList.ensureCapacity(len);
        }
        else
        {
            memberList=new SList<EmigratedCompetitionMemberData>();
        }
        SList<EmigratedCompetitionMemberData> memberList_temp=memberList;
        // Runs len times and appends each member, so list order matches stream order.
        for(int memberList_i=len - 1;memberList_i >= 0;--memberList_i)
        {
            EmigratedCompetitionMemberData memberList_v;
            // A decoded object that is a member (or subclass) is stored as is. Otherwise a fresh
            // member is built: throwTypeReadError is called unless the decoded type is assignable
            // from the member type, and shadowCopy then pulls its fields across. A null result is
            // added as a null entry.
            BaseData readData=stream.readDataFullNotNull();
            if(readData!=null)
            {
                if(readData is EmigratedCompetitionMemberData)
                {
                    memberList_v=(EmigratedCompetitionMemberData)readData;
                }
                else
                {
                    memberList_v=new EmigratedCompetitionMemberData();
                    if(!readData.GetType().IsAssignableFrom(typeof(EmigratedCompetitionMemberData)))
                    {
                        stream.throwTypeReadError(typeof(EmigratedCompetitionMemberData),readData.GetType());
                    }
                    memberList_v.shadowCopy(readData);
                }
            }
            else
            {
                memberList_v=null;
            }
            memberList_temp.add(memberList_v);
        }
        // The two trailing scalars follow the list, matching the writers' order.
        currCharge=stream.readFloat();
        currGroupType=stream.readInt();
        stream.endReadObj(_subLen);
    }
    
    /// <summary>
    /// 写入字节流(完整版)
    /// </summary>
    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        // Mirror of toReadBytesFull: same field order, wrapped by startWriteObj/endWriteObj.
        int _subLen=stream.startWriteObj();
        stream.writeLong(joinActivityTime);
        stream.writeInt(winningStreakNum);
        stream.writeInt(curScore);
        stream.writeInt(curLv);
        stream.writeInt(curTurn);
        stream.writeLong(achieveMaxScoreTime);
        // IntSet
        if(gainRewardTurnSet!=null)
        {
            // Writes size() and then each key. Keys come from the raw key table, skipping slots
            // equal to getFreeValue(), so the reader stays in step only if the number of non-free
            // slots equals size(). Output order follows the table layout, not insertion or numeric
            // order.
            stream.writeLen(gainRewardTurnSet.size());
            if(!gainRewardTurnSet.isEmpty())
            {
                int gainRewardTurnSet_freeVal=gainRewardTurnSet.getFreeValue();
                int[] gainRewardTurnSet_table=gainRewardTurnSet.getKeys();
                for(int gainRewardTurnSet_i=gainRewardTurnSet_table.Length - 1;gainRewardTurnSet_i >= 0;--gainRewardTurnSet_i)
                {
                    int gainRewardTurnSet_k=gainRewardTurnSet_table[gainRewardTurnSet_i];
                    if(gainRewardTurnSet_k != gainRewardTurnSet_freeVal)
                    {
                        stream.writeInt(gainRewardTurnSet_k);
                    }
                }
            }
        }
        else
        {
            // A null set is passed to nullObjError and no length prefix is written for it; the
            // format has no null marker for this field, and the reader always expects a length.
            nullObjError("gainRewardTurnSet");
        }
        // List
        if(memberList!=null)
        {
            // The count is written before the elements and null entries are not encoded. Each
            // member must therefore be non-null, because the reader reads exactly that many
            // objects.
            stream.writeLen(memberList.size());
            if(!memberList.isEmpty())
            {
                // Only indexes below length() are written, so any slots past it in the values
                // array are ignored.
                EmigratedCompetitionMemberData[] memberList_values=memberList.getValues();
                for(int memberList_i=0,memberList_len=memberList.length();memberList_i < memberList_len;++memberList_i)
                {
                    EmigratedCompetitionMemberData memberList_v=memberList_values[memberList_i];
                    if(memberList_v!=null)
                    {
                        stream.writeDataFullNotNull(memberList_v);
                    }
                    else
                    {
                        nullObjError("memberListV");
                    }
                }
            }
        }
        else
        {
            nullObjError("memberList");
        }
        stream.writeFloat(currCharge);
        stream.writeInt(currGroupType);
        stream.endWriteObj(_subLen);
    }
    
    /// <summary>
    /// 读取字节流(简版)
    /// </summary>
    protected override void toReadBytesSimple(BytesReadStream stream)
    {
        // Reads the same fields in the same order as toReadBytesFull but without the
        // startReadObj/endReadObj wrapper; it pairs with toWriteBytesSimple, not the full writer.
        joinActivityTime=stream.readLong();
        winningStreakNum=stream.readInt();
        curScore=stream.readInt();
        curLv=stream.readInt();
        curTurn=stream.readInt();
        achieveMaxScoreTime=stream.readLong();
        int len;
        //IntSet
        len=stream.readLen();
        if(gainRewardTurnSet!=null)
        {
            gainRewardTurnSet.clear();
            gainRewardTurnSet.ensureCapacity(len);
        }
        else
        {
            gainRewardTurnSet=new IntSet();
        }
        IntSet gainRewardTurnSet_temp=gainRewardTurnSet;
        for(int gainRewardTurnSet_i=len - 1;gainRewardTurnSet_i >= 0;--gainRewardTurnSet_i)
        {
            int gainRewardTurnSet_k;
            gainRewardTurnSet_k=stream.readInt();
            gainRewardTurnSet_temp.add(gainRewardTurnSet_k);
        }
        // List
        len=stream.readLen();
        if(memberList!=null)
        {
            memberList.clear();
            memberList.ensureCapacity(len);
        }
        else
        {
            memberList=new SList<EmigratedCompetitionMemberData>();
        }
        SList<EmigratedCompetitionMemberData> memberList_temp=memberList;
        for(int memberList_i=len - 1;memberList_i >= 0;--memberList_i)
        {
            // The decoded object is cast straight to the member type with no fallback, so another
            // type raises InvalidCastException; a null passes the cast and is added as null.
            EmigratedCompetitionMemberData memberList_v=(EmigratedCompetitionMemberData)stream.readDataSimpleNotNull();
            memberList_temp.add(memberList_v);
        }
        currCharge=stream.readFloat();
        currGroupType=stream.readInt();
    }
    
    /// <summary>
    /// 写入字节流(简版)
    /// </summary>
    protected override void toWriteBytesSimple(BytesWriteStream stream)
    {
        // Same order as toWriteBytesFull without the object wrapper. Members go through
        // writeDataSimpleNotNull to match readDataSimpleNotNull on the read side.
        stream.writeLong(joinActivityTime);
        stream.writeInt(winningStreakNum);
        stream.writeInt(curScore);
        stream.writeInt(curLv);
        stream.writeInt(curTurn);
        stream.writeLong(achieveMaxScoreTime);
        // IntSet
        if(gainRewardTurnSet!=null)
        {
            stream.writeLen(gainRewardTurnSet.size());
            if(!gainRewardTurnSet.isEmpty())
            {
                int gainRewardTurnSet_freeVal=gainRewardTurnSet.getFreeValue();
                int[] gainRewardTurnSet_table=gainRewardTurnSet.getKeys();
                for(int gainRewardTurnSet_i=gainRewardTurnSet_table.Length - 1;gainRewardTurnSet_i >= 0;--gainRewardTurnSet_i)
                {
                    int gainRewardTurnSet_k=gainRewardTurnSet_table[gainRewardTurnSet_i];
                    if(gainRewardTurnSet_k != gainRewardTurnSet_freeVal)
                    {
                        stream.writeInt(gainRewardTurnSet_k);
                    }
                }
            }
        }
        else
        {
            nullObjError("gainRewardTurnSet");
        }
        // List
        if(memberList!=null)
        {
            stream.writeLen(memberList.size());
            if(!memberList.isEmpty())
            {
                EmigratedCompetitionMemberData[] memberList_values=memberList.getValues();
                for(int memberList_i=0,memberList_len=memberList.length();memberList_i < memberList_len;++memberList_i)
                {
                    EmigratedCompetitionMemberData memberList_v=memberList_values[memberList_i];
                    if(memberList_v!=null)
                    {
                        stream.writeDataSimpleNotNull(memberList_v);
                    }
                    else
                    {
                        nullObjError("memberListV");
                    }
                }
            }
        }
        else
        {
            nullObjError("memberList");
        }
        stream.writeFloat(currCharge);
        stream.writeInt(currGroupType);
    }
    
    /// <summary>
    /// 转换为影子拷贝(只做浅层拷贝)
    /// </summary>
    protected override void toShadowCopy(BaseData data)
    {
        // Does nothing when data is another type. Scalars are copied, but the set and list
        // references are shared, so later changes to either container show through both objects.
        if(!(data is EmigratedCompetitionData))
            return;
        EmigratedCompetitionData mData=(EmigratedCompetitionData)data;
        joinActivityTime=mData.joinActivityTime;
        winningStreakNum=mData.winningStreakNum;
        curScore=mData.curScore;
        curLv=mData.curLv;
        curTurn=mData.curTurn;
        achieveMaxScoreTime=mData.achieveMaxScoreTime;
        gainRewardTurnSet=mData.gainRewardTurnSet;
        memberList=mData.memberList;
        currCharge=mData.currCharge;
        currGroupType=mData.currGroupType;
    }
    
    /// <summary>
    /// 复制数据(返回是否成功)
    /// </summary>
    protected override void toCopy(BaseData data)
    {
        // Deep copy: scalars are assigned, the key set is rebuilt entry by entry and each member
        // is cloned, so no container is shared with data. Does nothing if data is another type.
        if(!(data is EmigratedCompetitionData))
            return;
        EmigratedCompetitionData mData=(EmigratedCompetitionData)data;
        joinActivityTime=mData.joinActivityTime;
        winningStreakNum=mData.winningStreakNum;
        curScore=mData.curScore;
        curLv=mData.curLv;
        curTurn=mData.curTurn;
        achieveMaxScoreTime=mData.achieveMaxScoreTime;
        // An existing set is cleared and reused rather than replaced, as in the readers.
        if(mData.gainRewardTurnSet!=null)
        {
            if(gainRewardTurnSet!=null)
            {
                gainRewardTurnSet.clear();
                gainRewardTurnSet.ensureCapacity(mData.gainRewardTurnSet.size());
            }
            else
            {
                gainRewardTurnSet=new IntSet();
            }
            IntSet gainRewardTurnSet_tT=gainRewardTurnSet;
            if(!mData.gainRewardTurnSet.isEmpty())
            {
                int gainRewardTurnSet_kV;
                // Walks the source's key table and skips slots equal to its free value, the same
                // filter the writers use.
                int gainRewardTurnSet_freeVal=mData.gainRewardTurnSet.getFreeValue();
                int[] gainRewardTurnSet_table=mData.gainRewardTurnSet.getKeys();
                for(int gainRewardTurnSet_i=gainRewardTurnSet_table.Length - 1;gainRewardTurnSet_i >= 0;--gainRewardTurnSet_i)
                {
                    int gainRewardTurnSet_k=gainRewardTurnSet_table[gainRewardTurnSet_i];
                    if(gainRewardTurnSet_k != gainRewardTurnSet_freeVal)
                    {
                        gainRewardTurnSet_kV=gainRewardTurnSet_k;
                        gainRewardTurnSet_tT.add(gainRewardTurnSet_kV);
                    }
                }
            }
        }
        else
        {
            // A null source set makes this field null too, and the null is then reported through
            // nullObjError.
            gainRewardTurnSet=null;
            nullObjError("gainRewardTurnSet");
        }
        if(mData.memberList!=null)
        {
            if(memberList!=null)
            {
                memberList.clear();
                memberList.ensureCapacity(mData.memberList.size());
            }
            else
            {
                memberList=new SList<EmigratedCompetitionMemberData>();
            }
            SList<EmigratedCompetitionMemberData> memberList_tT=memberList;
            if(!mData.memberList.isEmpty())
            {
                EmigratedCompetitionMemberData[] memberList_values=mData.memberList.getValues();
                for(int memberList_i=0,memberList_len=mData.memberList.length();memberList_i < memberList_len;++memberList_i)
                {
                    EmigratedCompetitionMemberData memberList_vv=memberList_values[memberList_i];
                    EmigratedCompetitionMemberData memberList_tV;
                    if(memberList_vv!=null)
                    {
                        // Stores the result of clone() rather than the source member reference.
                        memberList_tV=(EmigratedCompetitionMemberData)memberList_vv.clone();
                    }
                    else
                    {
                        memberList_tV=null;
                        // A null source member is reported and then still added as a null entry,
                        // so the list length matches the source.
                        nullObjError("memberListU");
                    }
                    memberList_tT.add(memberList_tV);
                }
            }
        }
        else
        {
            memberList=null;
            nullObjError("memberList");
        }
        currCharge=mData.currCharge;
        currGroupType=mData.currGroupType;
    }
    
    protected override bool toDataEquals(BaseData data)
    {
        // Casts without a type check, so data must already be an EmigratedCompetitionData; any
        // other type raises InvalidCastException.
        EmigratedCompetitionData mData=(EmigratedCompetitionData)data;
        if(joinActivityTime!=mData.joinActivityTime)
            return false;
        if(winningStreakNum!=mData.winningStreakNum)
            return false;
        if(curScore!=mData.curScore)
            return false;
        if(curLv!=mData.curLv)
            return false;
        if(curTurn!=mData.curTurn)
            return false;
        if(achieveMaxScoreTime!=mData.achieveMaxScoreTime)
            return false;
        // Two sets are equal when both are null, or when their sizes match and every key here is
        // in the other. Order does not matter: {3,5} equals {5,3}.
        if(mData.gainRewardTurnSet!=null)
        {
            if(gainRewardTurnSet==null)
                return false;
            // The size check makes the one-way containment loop below sufficient, since equal
            // sizes plus this side being a subset means the sets match.
            if(gainRewardTurnSet.size() != mData.gainRewardTurnSet.size())
                return false;
            IntSet gainRewardTurnSet_temp=mData.gainRewardTurnSet;
            if(!gainRewardTurnSet.isEmpty())
            {
                int gainRewardTurnSet_freeVal=gainRewardTurnSet.getFreeValue();
                int[] gainRewardTurnSet_table=gainRewardTurnSet.getKeys();
                for(int gainRewardTurnSet_i=gainRewardTurnSet_table.Length - 1;gainRewardTurnSet_i >= 0;--gainRewardTurnSet_i)
                {
                    int gainRewardTurnSet_k=gainRewardTurnSet_table[gainRewardTurnSet_i];
                    if(gainRewardTurnSet_k != gainRewardTurnSet_freeVal)
                    {
                        if(!(gainRewardTurnSet_temp.contains(gainRewardTurnSet_k)))
                            return false;
                    }
                }
            }
        }
        else if(gainRewardTurnSet!=null)
            return false;
        if(mData.memberList!=null)
        {
            if(memberList==null)
                return false;
            // Lengths must match before both lists are indexed by the same j.
            if(memberList.size() != mData.memberList.size())
                return false;
            SList<EmigratedCompetitionMemberData> memberList_val=memberList;
            SList<EmigratedCompetitionMemberData> memberList_val2=mData.memberList;
            // i only counts the remaining iterations while j is the index, so members are compared
            // position by position from the front; the same members in a different order compare
            // unequal.
            for(int memberList_i=memberList_val.size() - 1,memberList_j=0;memberList_i >= 0;--memberList_i,++memberList_j)
            {
                EmigratedCompetitionMemberData memberList_v1=memberList_val.get(memberList_j);
                EmigratedCompetitionMemberData memberList_v2=memberList_val2.get(memberList_j);
                if(memberList_v2!=null)
                {
                    if(memberList_v1==null)
                        return false;
                    // Members are compared through dataEquals rather than by reference.
                    if(!(memberList_v1.dataEquals(memberList_v2)))
                        return false;
                }
                else if(memberList_v1!=null)
                    return false;
            }
        }
        else if(memberList!=null)
            return false;
        // Exact float comparison: a NaN currCharge never equals itself here.
        if(currCharge!=mData.currCharge)
            return false;
        if(currGroupType!=mData.currGroupType)
            return false;
        return true;
    }
    
    /// <summary>
    /// 写到数据字符串
    /// </summary>
    protected override void toWriteDataString(DataWriter writer)
    {
        // Builds a readable dump with each field on its own tabbed line as name:value. Containers
        // print their element type and count, e.g. Set<int>(2), then their entries between braces,
        // or =null when missing.
        writer.writeTabs();
        writer.sb.Append("joinActivityTime");
        writer.sb.Append(':');
        writer.sb.Append(joinActivityTime);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("winningStreakNum");
        writer.sb.Append(':');
        writer.sb.Append(winningStreakNum);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("curScore");
        writer.sb.Append(':');
        writer.sb.Append(curScore);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("curLv");
        writer.sb.Append(':');
        writer.sb.Append(curLv);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("curTurn");
        writer.sb.Append(':');
        writer.sb.Append(curTurn);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("achieveMaxScoreTime");
        writer.sb.Append(':');
        writer.sb.Append(achieveMaxScoreTime);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("gainRewardTurnSet");
        writer.sb.Append(':');
        writer.sb.Append("Set<int>");
        if(gainRewardTurnSet!=null)
        {
            writer.sb.Append('(');
            writer.sb.Append(gainRewardTurnSet.size());
            writer.sb.Append(')');
            writer.writeEnter();
            writer.writeLeftBrace();
            if(!gainRewardTurnSet.isEmpty())
            {
                int gainRewardTurnSet_freeVal=gainRewardTurnSet.getFreeValue();
                int[] gainRewardTurnSet_table=gainRewardTurnSet.getKeys();
                // Set entries print in key-table order, not sorted.
                for(int gainRewardTurnSet_i=gainRewardTurnSet_table.Length - 1;gainRewardTurnSet_i >= 0;--gainRewardTurnSet_i)
                {
                    int gainRewardTurnSet_k=gainRewardTurnSet_table[gainRewardTurnSet_i];
                    if(gainRewardTurnSet_k != gainRewardTurnSet_freeVal)
                    {
                        writer.writeTabs();
                        writer.sb.Append(gainRewardTurnSet_k);
                        writer.writeEnter();
                    }
                }
            }
            writer.writeRightBrace();
        }
        else
        {
            writer.sb.Append("=null");
        }
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("memberList");
        writer.sb.Append(':');
        writer.sb.Append("List<EmigratedCompetitionMemberData>");
        if(memberList!=null)
        {
            SList<EmigratedCompetitionMemberData> memberList_val=memberList;
            int memberList_len=memberList_val.size();
            writer.sb.Append('(');
            writer.sb.Append(memberList_len);
            writer.sb.Append(')');
            writer.writeEnter();
            writer.writeLeftBrace();
            // Each member line starts with its index and a colon, followed by the member's own
            // dump or EmigratedCompetitionMemberData=null.
            for(int memberList_i=0;memberList_i < memberList_len;++memberList_i)
            {
                EmigratedCompetitionMemberData memberList_v=memberList_val.get(memberList_i);
                writer.writeTabs();
                writer.sb.Append(memberList_i);
                writer.sb.Append(':');
                if(memberList_v!=null)
                {
                    memberList_v.writeDataString(writer);
                }
                else
                {
                    writer.sb.Append("EmigratedCompetitionMemberData=null");
                }
                writer.writeEnter();
            }
            writer.writeRightBrace();
        }
        else
        {
            writer.sb.Append("=null");
        }
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("currCharge");
        writer.sb.Append(':');
        writer.sb.Append(currCharge);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("currGroupType");
        writer.sb.Append(':');
        writer.sb.Append(currGroupType);
        writer.writeEnter();
    }
    
    /// <summary>
    /// 初始化初值
    /// </summary>
    public override void initDefault()
    {
        /** 已领取奖励的场次 */
        gainRewardTurnSet=new IntSet();
        /** 成员列表 */
        memberList=new SList<EmigratedCompetitionMemberData>();
    }
    
    /// <summary>
    /// 执行回收
    /// </summary>
    protected override void toRelease(DataPool pool)
    {
        // Resets every field. The containers are set to null rather than cleared, so a released
        // object needs initDefault, a read or toCopy before it can be written without
        // nullObjError.
        joinActivityTime=0L;
        winningStreakNum=0;
        curScore=0;
        curLv=0;
        curTurn=0;
        achieveMaxScoreTime=0L;
        gainRewardTurnSet=null;
        memberList=null;
        currCharge=(float)0;
        currGroupType=0;
    }
}
