/*
 * Holds a map from int keys to LimitPassLvDayData values plus two int day counters, and supplies
 * the BaseData hooks for it: full and simple binary read and write, shallow and deep copy,
 * equality, a readable text dump, defaults and release. Every read method must take fields in
 * exactly the order its matching write method puts them: the map's entry count and entries, then
 * day, then serverDay. The full format wraps the fields in an object block and moves nested values
 * through the full path, while the simple format has no block and uses the simple nested calls. A
 * map slot counts as occupied only when its key differs from the map's free value, and each loop
 * over the raw key and value arrays applies that test.
 */
using ShineEngine;

/// <summary> 上7天数据 </summary>
public class LimitPassLvItemData:BaseData
{
    /// <summary>
    /// Copied into the inherited _dataID by the constructor, so every instance carries 6285 as its
    /// data ID.
    /// </summary>
    public const int dataID=6285;

    /// <summary> 关卡列表 </summary>
    public IntObjectMap<LimitPassLvDayData> limitPassLvDayDOMap;
    /// <summary> 服务器日 </summary>
    public int serverDay;
    /// <summary> 当前日 </summary>
    public int day;
    public override string getDataClassName(){return "LimitPassLvItemData";}
    /// <summary>构造</summary>
    public LimitPassLvItemData()
    {
    	_dataID = dataID;
    }
    
    /// <summary>
    /// Rebuilds the map from the full format. When a map instance already exists it is cleared and
    /// grown to the read length rather than replaced, so other holders of that instance see the new
    /// contents. After the map it reads day and then serverDay.
    /// </summary>
    protected override void toReadBytesFull(BytesReadStream stream)
    {
        // objStart marks where this object's block begins, and endReadObj(objStart) at the end
        // closes that same block, so the two calls must stay paired around all field reads.
        int objStart=stream.startReadObj();
        //map
        int limitPassLvDayDOMaplen;
        LimitPassLvDayData limitPassLvDayDOMapV;
        // This is the entry count written by toWriteBytesFull; for example, 3 means three
        // key/value records follow.
        limitPassLvDayDOMaplen=stream.readLen();
            
        if(limitPassLvDayDOMap!=null)
        {
            limitPassLvDayDOMap.clear();
            limitPassLvDayDOMap.ensureCapacity(limitPassLvDayDOMaplen);
        }
        else
        {
            limitPassLvDayDOMap=new IntObjectMap<LimitPassLvDayData>(limitPassLvDayDOMaplen);
        }
        
        IntObjectMap<LimitPassLvDayData> limitPassLvDayDOMapT=limitPassLvDayDOMap;
        int limitPassLvDayDOMapK;
        
        // Counting down from length-1 to 0 only runs the body length times; each record is put by
        // its key, so the loop direction has no effect on the result.
        for(int limitPassLvDayDOMapi=limitPassLvDayDOMaplen-1;limitPassLvDayDOMapi >= 0;--limitPassLvDayDOMapi)
        {
            limitPassLvDayDOMapK=stream.readInt();
            BaseData limitPassLvDayDOMapF;
            // The nested value arrives as a generic BaseData through the full path; a non-null
            // result that already is a LimitPassLvDayData is stored as it is.
            if((limitPassLvDayDOMapF=stream.readDataFullNotNull())!=null)
            {
                if(limitPassLvDayDOMapF is LimitPassLvDayData)
                {
                    limitPassLvDayDOMapV=(LimitPassLvDayData)limitPassLvDayDOMapF;
                }
                else
                {
                    limitPassLvDayDOMapV=new LimitPassLvDayData();
                    // Any other result must have a runtime type that LimitPassLvDayData is
                    // assignable to, that is, a base type; otherwise throwTypeReadError is called,
                    // and the fields are then shadow-copied into a fresh LimitPassLvDayData.
                    if(!limitPassLvDayDOMapF.GetType().IsAssignableFrom(typeof(LimitPassLvDayData)))
                    {
                        stream.throwTypeReadError(typeof(LimitPassLvDayData),limitPassLvDayDOMapF.GetType());
                    }
                    limitPassLvDayDOMapV.shadowCopy(limitPassLvDayDOMapF);
                }
            }
            else
            {
                // A null nested value is stored as null under its key.
                limitPassLvDayDOMapV=null;
            }
            
            limitPassLvDayDOMapT.put(limitPassLvDayDOMapK,limitPassLvDayDOMapV);
        }
        // day comes before serverDay here and in both writers, which is the reverse of the field
        // declaration order.
        day=stream.readInt();
        serverDay=stream.readInt();
        stream.endReadObj(objStart);
    }
    
    /// <summary>
    /// Writes the entry count from size(), then for each occupied slot its int key followed by its
    /// value in full format, then day and serverDay. The reader trusts the count, so it must equal
    /// the number of records the loop emits.
    /// </summary>
    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        int objStart=stream.startWriteObj();
        //map
        if(limitPassLvDayDOMap!=null)
        {
            stream.writeLen(limitPassLvDayDOMap.size());
            
            if(!limitPassLvDayDOMap.isEmpty())
            {
                // Slots whose key equals the free value are empty and are skipped; for example, a
                // key array of [free, 4, free, 9] writes two records, key 9 first and then key 4,
                // because the loop runs backwards.
                int limitPassLvDayDOMapF=limitPassLvDayDOMap.getFreeValue();
                
                int[] limitPassLvDayDOMapK=limitPassLvDayDOMap.getKeys();
                int limitPassLvDayDOMapV;
                LimitPassLvDayData[] limitPassLvDayDOMapR=limitPassLvDayDOMap.getValues();
                LimitPassLvDayData limitPassLvDayDOMapV2;
                
                for(int limitPassLvDayDOMapI=limitPassLvDayDOMapK.Length-1;limitPassLvDayDOMapI >= 0;--limitPassLvDayDOMapI)
                {
                    if((limitPassLvDayDOMapV=limitPassLvDayDOMapK[limitPassLvDayDOMapI])!=limitPassLvDayDOMapF)
                    {
                        limitPassLvDayDOMapV2=limitPassLvDayDOMapR[limitPassLvDayDOMapI];
                        stream.writeInt(limitPassLvDayDOMapV);
                        if(limitPassLvDayDOMapV2!=null)
                        {
                            stream.writeDataFullNotNull(limitPassLvDayDOMapV2);
                        }
                        else
                        {
                            // A null value under an occupied key has its key written and is then
                            // passed to nullObjError with this variable name.
                            this.nullObjError("limitPassLvDayDOMapV");
                        }
                    }
                }
            }
        }
        else
        {
            // A null map writes no count and goes to nullObjError; day and serverDay are still
            // written after it.
            nullObjError("limitPassLvDayDOMap");
        }
        
        stream.writeInt(day);
        stream.writeInt(serverDay);
        stream.endWriteObj(objStart);
    }
    
    /// <summary>
    /// Same layout as toReadBytesFull without the object block; each nested value from
    /// readDataSimpleNotNull is cast straight to LimitPassLvDayData, with no type check or
    /// shadow-copy fallback.
    /// </summary>
    protected override void toReadBytesSimple(BytesReadStream stream)
    {
        //map
        int limitPassLvDayDOMaplen;
        LimitPassLvDayData limitPassLvDayDOMapV;
        limitPassLvDayDOMaplen=stream.readLen();
            
        if(limitPassLvDayDOMap!=null)
        {
            limitPassLvDayDOMap.clear();
            limitPassLvDayDOMap.ensureCapacity(limitPassLvDayDOMaplen);
        }
        else
        {
            limitPassLvDayDOMap=new IntObjectMap<LimitPassLvDayData>(limitPassLvDayDOMaplen);
        }
        
        IntObjectMap<LimitPassLvDayData> limitPassLvDayDOMapT=limitPassLvDayDOMap;
        int limitPassLvDayDOMapK;
        
        for(int limitPassLvDayDOMapi=limitPassLvDayDOMaplen-1;limitPassLvDayDOMapi >= 0;--limitPassLvDayDOMapi)
        {
            limitPassLvDayDOMapK=stream.readInt();
            limitPassLvDayDOMapV=(LimitPassLvDayData)stream.readDataSimpleNotNull();
            
            limitPassLvDayDOMapT.put(limitPassLvDayDOMapK,limitPassLvDayDOMapV);
        }
        day=stream.readInt();
        serverDay=stream.readInt();
    }
    
    /// <summary>
    /// Mirror of toWriteBytesFull for the simple format: no object block, and nested values go
    /// through writeDataSimpleNotNull.
    /// </summary>
    protected override void toWriteBytesSimple(BytesWriteStream stream)
    {
        //map
        if(limitPassLvDayDOMap!=null)
        {
            stream.writeLen(limitPassLvDayDOMap.size());
            
            if(!limitPassLvDayDOMap.isEmpty())
            {
                int limitPassLvDayDOMapF=limitPassLvDayDOMap.getFreeValue();
                
                int[] limitPassLvDayDOMapK=limitPassLvDayDOMap.getKeys();
                int limitPassLvDayDOMapV;
                LimitPassLvDayData[] limitPassLvDayDOMapR=limitPassLvDayDOMap.getValues();
                LimitPassLvDayData limitPassLvDayDOMapV2;
                
                for(int limitPassLvDayDOMapI=limitPassLvDayDOMapK.Length-1;limitPassLvDayDOMapI >= 0;--limitPassLvDayDOMapI)
                {
                    if((limitPassLvDayDOMapV=limitPassLvDayDOMapK[limitPassLvDayDOMapI])!=limitPassLvDayDOMapF)
                    {
                        limitPassLvDayDOMapV2=limitPassLvDayDOMapR[limitPassLvDayDOMapI];
                        stream.writeInt(limitPassLvDayDOMapV);
                        if(limitPassLvDayDOMapV2!=null)
                        {
                            stream.writeDataSimpleNotNull(limitPassLvDayDOMapV2);
                        }
                        else
                        {
                            this.nullObjError("limitPassLvDayDOMapV");
                        }
                    }
                }
            }
        }
        else
        {
            nullObjError("limitPassLvDayDOMap");
        }
        
        stream.writeInt(day);
        stream.writeInt(serverDay);
    }
    
    /// <summary>
    /// Copies references only, so afterwards both objects share one map instance and a put through
    /// either one is seen by both; a source that is not a LimitPassLvItemData leaves this object
    /// unchanged.
    /// </summary>
    protected override void toShadowCopy(BaseData data)
    {
        if(!(data is LimitPassLvItemData))
        {
            return;
        }
        
        LimitPassLvItemData mData=(LimitPassLvItemData)data;
        
        limitPassLvDayDOMap=mData.limitPassLvDayDOMap;
        day=mData.day;
        serverDay=mData.serverDay;
    }
    
    /// <summary>
    /// Deep copy: the map is rebuilt entry by entry with each value cloned, reusing this object's
    /// map instance when it has one; a source that is not a LimitPassLvItemData leaves this object
    /// unchanged.
    /// </summary>
    protected override void toCopy(BaseData data)
    {
        if(!(data is LimitPassLvItemData))
        {
            return;
        }
        
        LimitPassLvItemData mData=(LimitPassLvItemData)data;
        
        //map复制
        if(mData.limitPassLvDayDOMap!=null)
        {
            if(limitPassLvDayDOMap!=null)
            {
                limitPassLvDayDOMap.clear();
                limitPassLvDayDOMap.ensureCapacity(mData.limitPassLvDayDOMap.size());
            }
            else
            {
                limitPassLvDayDOMap=new IntObjectMap<LimitPassLvDayData>(mData.limitPassLvDayDOMap.size());
            }
            
            IntObjectMap<LimitPassLvDayData> limitPassLvDayDOMapT=limitPassLvDayDOMap;
            
            if(!mData.limitPassLvDayDOMap.isEmpty())
            {
                int limitPassLvDayDOMapF=mData.limitPassLvDayDOMap.getFreeValue();
                
                int[] limitPassLvDayDOMapK=mData.limitPassLvDayDOMap.getKeys();
                int limitPassLvDayDOMapV;
                LimitPassLvDayData[] limitPassLvDayDOMapR=mData.limitPassLvDayDOMap.getValues();
                LimitPassLvDayData limitPassLvDayDOMapV2;
                
                for(int limitPassLvDayDOMapI=limitPassLvDayDOMapK.Length-1;limitPassLvDayDOMapI >= 0;--limitPassLvDayDOMapI)
                {
                    if((limitPassLvDayDOMapV=limitPassLvDayDOMapK[limitPassLvDayDOMapI])!=limitPassLvDayDOMapF)
                    {
                        limitPassLvDayDOMapV2=limitPassLvDayDOMapR[limitPassLvDayDOMapI];
                        if(limitPassLvDayDOMapV2!=null)
                        {
                            // Cloning each day entry keeps later edits to the source's entries
                            // from reaching this copy.
                            limitPassLvDayDOMapT.put(limitPassLvDayDOMapV,(LimitPassLvDayData)limitPassLvDayDOMapV2.clone());
                        }
                        else
                        {
                            // A null source value stays null under the same key here and is also
                            // reported through nullObjError.
                            limitPassLvDayDOMapT.put(limitPassLvDayDOMapV,null);
                            nullObjError("limitPassLvDayDOMapU");
                        }
                    }
                }
            }
        }
        else
        {
            // A null source map makes this map null as well and is reported; day and serverDay are
            // copied in either case.
            limitPassLvDayDOMap=null;
            nullObjError("limitPassLvDayDOMap");
        }
        day=mData.day;
        serverDay=mData.serverDay;
    }
    
    /// <summary>
    /// Casts without a type check, so the argument is expected to be a LimitPassLvItemData. The
    /// maps match when both are null, or when both exist with equal size and each occupied key here
    /// finds a value in the other map that is null exactly when this one is and otherwise passes
    /// dataEquals; day and serverDay must then match too.
    /// </summary>
    protected override bool toDataEquals(BaseData data)
    {
        LimitPassLvItemData mData=(LimitPassLvItemData)data;
        
        //map
        if(mData.limitPassLvDayDOMap!=null)
        {
            if(limitPassLvDayDOMap==null)
            {
                return false;
            }
            
            // Unequal entry counts return false before any lookup is made.
            if(limitPassLvDayDOMap.size()!=mData.limitPassLvDayDOMap.size())
            {
                return false;
            }
            
            IntObjectMap<LimitPassLvDayData> limitPassLvDayDOMapT=mData.limitPassLvDayDOMap;
            
            if(!limitPassLvDayDOMap.isEmpty())
            {
                int limitPassLvDayDOMapF=limitPassLvDayDOMap.getFreeValue();
                
                int[] limitPassLvDayDOMapK=limitPassLvDayDOMap.getKeys();
                int limitPassLvDayDOMapV;
                LimitPassLvDayData[] limitPassLvDayDOMapR=limitPassLvDayDOMap.getValues();
                LimitPassLvDayData limitPassLvDayDOMapV2;
                LimitPassLvDayData limitPassLvDayDOMapU;
                
                for(int limitPassLvDayDOMapI=limitPassLvDayDOMapK.Length-1;limitPassLvDayDOMapI >= 0;--limitPassLvDayDOMapI)
                {
                    if((limitPassLvDayDOMapV=limitPassLvDayDOMapK[limitPassLvDayDOMapI])!=limitPassLvDayDOMapF)
                    {
                        limitPassLvDayDOMapV2=limitPassLvDayDOMapR[limitPassLvDayDOMapI];
                        limitPassLvDayDOMapU=limitPassLvDayDOMapT.get(limitPassLvDayDOMapV);
                        if(limitPassLvDayDOMapU!=null)
                        {
                            if(limitPassLvDayDOMapV2==null)
                            {
                                return false;
                            }
                            
                            if(!limitPassLvDayDOMapV2.dataEquals(limitPassLvDayDOMapU))
                            {
                                return false;
                            }
                        }
                        else if(limitPassLvDayDOMapV2!=null)
                        {
                            return false;
                        }
                    }
                }
            }
        }
        else
        {
            if(limitPassLvDayDOMap!=null)
            {
                return false;
            }
        }
        
        if(day!=mData.day)
        {
            return false;
        }
        
        if(serverDay!=mData.serverDay)
        {
            return false;
        }
        
        return true;
    }
    
    /// <summary>
    /// Appends an indented, one-line-per-field dump. For example, a map holding key 4 with day 2
    /// and serverDay 10 gives the line limitPassLvDayDOMap:Map&lt;int,LimitPassLvDayData&gt;(1), a
    /// braced block whose line starts with 4: and continues with that entry's own dump, then day:2
    /// and serverDay:10.
    /// </summary>
    protected override void toWriteDataString(DataWriter writer)
    {
        writer.writeTabs();writer.sb.Append("limitPassLvDayDOMap");
        writer.sb.Append(':');
        writer.sb.Append("Map<int,LimitPassLvDayData>");if(limitPassLvDayDOMap!=null)
        {
            writer.sb.Append('(');
            writer.sb.Append(limitPassLvDayDOMap.size());
            writer.sb.Append(')');
            writer.writeEnter();
            writer.writeLeftBrace();
            if(!limitPassLvDayDOMap.isEmpty())
            {
                int limitPassLvDayDOMapF=limitPassLvDayDOMap.getFreeValue();
                
                int[] limitPassLvDayDOMapK=limitPassLvDayDOMap.getKeys();
                int limitPassLvDayDOMapV;
                LimitPassLvDayData[] limitPassLvDayDOMapR=limitPassLvDayDOMap.getValues();
                LimitPassLvDayData limitPassLvDayDOMapV2;
                
                for(int limitPassLvDayDOMapI=limitPassLvDayDOMapK.Length-1;limitPassLvDayDOMapI >= 0;--limitPassLvDayDOMapI)
                {
                    if((limitPassLvDayDOMapV=limitPassLvDayDOMapK[limitPassLvDayDOMapI])!=limitPassLvDayDOMapF)
                    {
                        limitPassLvDayDOMapV2=limitPassLvDayDOMapR[limitPassLvDayDOMapI];
                        writer.writeTabs();
                        writer.sb.Append(limitPassLvDayDOMapV);
                        writer.sb.Append(':');
                        if(limitPassLvDayDOMapV2!=null)
                        {
                            limitPassLvDayDOMapV2.writeDataString(writer);
                        }
                        else
                        {
                            writer.sb.Append("LimitPassLvDayData=null");
                        }
                        writer.writeEnter();
                    }
                }
            }
            writer.writeRightBrace();
        }
        else
        {
            // A null map shows as =null right after the type name, with no count or braces.
            writer.sb.Append("=null");
        }
        
        writer.writeEnter();
        writer.writeTabs();writer.sb.Append("day");
        writer.sb.Append(':');
        writer.sb.Append(day);
        writer.writeEnter();
        writer.writeTabs();writer.sb.Append("serverDay");
        writer.sb.Append(':');
        writer.sb.Append(serverDay);
        writer.writeEnter();
    }
    
    /// <summary>
    /// Gives a new instance an empty map so its writers take the non-null branch; day and serverDay
    /// keep their default of 0.
    /// </summary>
    public override void initDefault()
    {
        limitPassLvDayDOMap=new IntObjectMap<LimitPassLvDayData>();
    }
    
    /// <summary>
    /// Drops the map reference and zeroes both days. The map itself is not cleared, so any other
    /// holder of that instance, such as one set up by toShadowCopy, keeps its entries.
    /// </summary>
    protected override void toRelease(DataPool pool)
    {
        limitPassLvDayDOMap=null;
        day=0;
        serverDay=0;
    }
}
