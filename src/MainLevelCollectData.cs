/*
 * Holds one int and two keyed collections, an int-to-int map and a map from int keys to IntSet
 * values, and supplies the BaseData hooks for them: full and simple binary read and write, shallow
 * and deep copy, equality, a readable text dump, defaults and release. Every reader and writer
 * uses one fixed order: lastRandomScoreId, then groupScoreMap as a count and key/value pairs, then
 * groupRewardMap as a count and, for each entry, a key plus a nested set written as its own count
 * and elements. The full and simple formats share that layout and differ only in the object block
 * around the full one. Map and set slots count as occupied only when their key differs from the
 * collection's free value, and each loop over raw key arrays applies that test.
 */
using ShineEngine;

/// <summary>主线收集</summary>
public class MainLevelCollectData:BaseData
{
    /// <summary>
    /// Copied into the inherited _dataID by the constructor, so every instance carries 6421 as its
    /// data ID.
    /// </summary>
    public const int dataID=6421;

    /// <summary> 最后一次抽随机的id </summary>
    public int lastRandomScoreId;
    /// <summary> 组对应的评分(评分组->评分) </summary>
    public IntIntMap groupScoreMap;
    /// <summary> 组对应的领取状态(评分组->已领取奖励的评分id) </summary>
    public IntObjectMap<IntSet> groupRewardMap;
    public override string getDataClassName(){return "MainLevelCollectData";}
    /// <summary>构造</summary>
    public MainLevelCollectData()
    {
    	_dataID = dataID;
    }
    
    /// <summary>
    /// Reads lastRandomScoreId, then the int map, then the set map, in the order the writers use.
    /// Both map instances are reused when present, cleared and grown to the read length, so other
    /// holders of them see the new contents; a missing map is created at that length.
    /// </summary>
    protected override void toReadBytesFull(BytesReadStream stream)
    {
        // objStart opens this object's block, and endReadObj(objStart) at the end of the method
        // must close the same block.
        int objStart=stream.startReadObj();
        lastRandomScoreId=stream.readInt();
        //map
        int groupScoreMaplen;
        int groupScoreMapV;
        groupScoreMaplen=stream.readLen();
            
        if(groupScoreMap!=null)
        {
            groupScoreMap.clear();
            groupScoreMap.ensureCapacity(groupScoreMaplen);
        }
        else
        {
            groupScoreMap=new IntIntMap(groupScoreMaplen);
        }
        
        IntIntMap groupScoreMapT=groupScoreMap;
        int groupScoreMapK;
        
        // Runs groupScoreMaplen times, reading a key and then its value; for example, length 2
        // followed by the ints 3, 40, 7, 55 yields {3:40, 7:55}.
        for(int groupScoreMapi=groupScoreMaplen-1;groupScoreMapi >= 0;--groupScoreMapi)
        {
            groupScoreMapK=stream.readInt();
            groupScoreMapV=stream.readInt();
            
            groupScoreMapT.put(groupScoreMapK,groupScoreMapV);
        }
        //map
        int groupRewardMaplen;
        IntSet groupRewardMapV;
        groupRewardMaplen=stream.readLen();
            
        if(groupRewardMap!=null)
        {
            groupRewardMap.clear();
            groupRewardMap.ensureCapacity(groupRewardMaplen);
        }
        else
        {
            groupRewardMap=new IntObjectMap<IntSet>(groupRewardMaplen);
        }
        
        IntObjectMap<IntSet> groupRewardMapT=groupRewardMap;
        int groupRewardMapK;
        
        for(int groupRewardMapi=groupRewardMaplen-1;groupRewardMapi >= 0;--groupRewardMapi)
        {
            groupRewardMapK=stream.readInt();
            //set
            int groupRewardMapVlen;
            int groupRewardMapVv;
            groupRewardMapVlen=stream.readLen();
            // Each entry gets a new IntSet even when the outer map is reused, so a set obtained
            // from this object before the read is left as it was.
            groupRewardMapV=new IntSet();
            
            // Reads exactly the element count just taken; a count of 0 leaves an empty set, which
            // is still stored, so the key is present with an empty value rather than null.
            for(int groupRewardMapVi=groupRewardMapVlen-1;groupRewardMapVi >= 0;--groupRewardMapVi)
            {
                groupRewardMapVv=stream.readInt();
                groupRewardMapV.add(groupRewardMapVv);
            }
            
            groupRewardMapT.put(groupRewardMapK,groupRewardMapV);
        }
        stream.endReadObj(objStart);
    }
    
    /// <summary>
    /// Emits the fields in the order toReadBytesFull takes them, inside startWriteObj/endWriteObj.
    /// Each collection is written as size() followed by one record per occupied slot, and the
    /// reader trusts that count, so it must match the records the loops emit.
    /// </summary>
    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        int objStart=stream.startWriteObj();
        stream.writeInt(lastRandomScoreId);
        //map
        if(groupScoreMap!=null)
        {
            stream.writeLen(groupScoreMap.size());
            
            if(!groupScoreMap.isEmpty())
            {
                // Keys equal to the free value mark empty slots and are skipped; for example, keys
                // [free, 3, 7] with values [x, 40, 55] write 7,55 and then 3,40, because the loop
                // runs backwards.
                int groupScoreMapF=groupScoreMap.getFreeValue();
                
                int[] groupScoreMapK=groupScoreMap.getKeys();
                int groupScoreMapV;
                int[] groupScoreMapR=groupScoreMap.getValues();
                int groupScoreMapV2;
                
                for(int groupScoreMapI=groupScoreMapK.Length-1;groupScoreMapI >= 0;--groupScoreMapI)
                {
                    if((groupScoreMapV=groupScoreMapK[groupScoreMapI])!=groupScoreMapF)
                    {
                        groupScoreMapV2=groupScoreMapR[groupScoreMapI];
                        stream.writeInt(groupScoreMapV);
                        // Value is written right after its key, matching the key-then-value reads
                        // in both readers.
                        stream.writeInt(groupScoreMapV2);
                    }
                }
            }
        }
        else
        {
            // A null map writes no count and goes to nullObjError; groupRewardMap is still written
            // after it.
            nullObjError("groupScoreMap");
        }
        //map
        if(groupRewardMap!=null)
        {
            stream.writeLen(groupRewardMap.size());
            
            if(!groupRewardMap.isEmpty())
            {
                int groupRewardMapF=groupRewardMap.getFreeValue();
                
                int[] groupRewardMapK=groupRewardMap.getKeys();
                int groupRewardMapV;
                IntSet[] groupRewardMapR=groupRewardMap.getValues();
                IntSet groupRewardMapV2;
                
                for(int groupRewardMapI=groupRewardMapK.Length-1;groupRewardMapI >= 0;--groupRewardMapI)
                {
                    if((groupRewardMapV=groupRewardMapK[groupRewardMapI])!=groupRewardMapF)
                    {
                        groupRewardMapV2=groupRewardMapR[groupRewardMapI];
                        stream.writeInt(groupRewardMapV);
                        //set
                        if(groupRewardMapV2!=null)
                        {
                            // The set's count goes first so the reader knows how many ints follow;
                            // the set uses its own free value to mark empty slots, just as the
                            // maps do.
                            stream.writeLen(groupRewardMapV2.size());
                            
                            if(!groupRewardMapV2.isEmpty())
                            {
                                int groupRewardMapVf=groupRewardMapV2.getFreeValue();
                                
                                int[] groupRewardMapVk=groupRewardMapV2.getKeys();
                                int groupRewardMapVv;
                                
                                for(int groupRewardMapVi=groupRewardMapVk.Length-1;groupRewardMapVi >= 0;--groupRewardMapVi)
                                {
                                    if((groupRewardMapVv=groupRewardMapVk[groupRewardMapVi])!=groupRewardMapVf)
                                    {
                                        stream.writeInt(groupRewardMapVv);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A null set under an occupied key has its key written and is then
                            // passed to nullObjError.
                            this.nullObjError("groupRewardMapV");
                        }
                    }
                }
            }
        }
        else
        {
            // A null set map writes no count and goes to nullObjError, and the object block is
            // still closed afterwards.
            nullObjError("groupRewardMap");
        }
        stream.endWriteObj(objStart);
    }
    
    /// <summary>
    /// Same byte layout and field order as toReadBytesFull without the startReadObj/endReadObj
    /// block; there are no nested BaseData values here, so the block is the only difference between
    /// the two formats.
    /// </summary>
    protected override void toReadBytesSimple(BytesReadStream stream)
    {
        // lastRandomScoreId comes first, ahead of both maps, as in every writer.
        lastRandomScoreId=stream.readInt();
        //map
        int groupScoreMaplen;
        int groupScoreMapV;
        groupScoreMaplen=stream.readLen();
            
        if(groupScoreMap!=null)
        {
            groupScoreMap.clear();
            groupScoreMap.ensureCapacity(groupScoreMaplen);
        }
        else
        {
            groupScoreMap=new IntIntMap(groupScoreMaplen);
        }
        
        IntIntMap groupScoreMapT=groupScoreMap;
        int groupScoreMapK;
        
        for(int groupScoreMapi=groupScoreMaplen-1;groupScoreMapi >= 0;--groupScoreMapi)
        {
            groupScoreMapK=stream.readInt();
            groupScoreMapV=stream.readInt();
            
            groupScoreMapT.put(groupScoreMapK,groupScoreMapV);
        }
        //map
        int groupRewardMaplen;
        IntSet groupRewardMapV;
        groupRewardMaplen=stream.readLen();
            
        if(groupRewardMap!=null)
        {
            groupRewardMap.clear();
            groupRewardMap.ensureCapacity(groupRewardMaplen);
        }
        else
        {
            groupRewardMap=new IntObjectMap<IntSet>(groupRewardMaplen);
        }
        
        IntObjectMap<IntSet> groupRewardMapT=groupRewardMap;
        int groupRewardMapK;
        
        for(int groupRewardMapi=groupRewardMaplen-1;groupRewardMapi >= 0;--groupRewardMapi)
        {
            groupRewardMapK=stream.readInt();
            //set
            int groupRewardMapVlen;
            int groupRewardMapVv;
            groupRewardMapVlen=stream.readLen();
            // A fresh IntSet per entry, as in the full reader.
            groupRewardMapV=new IntSet();
            
            for(int groupRewardMapVi=groupRewardMapVlen-1;groupRewardMapVi >= 0;--groupRewardMapVi)
            {
                groupRewardMapVv=stream.readInt();
                groupRewardMapV.add(groupRewardMapVv);
            }
            
            groupRewardMapT.put(groupRewardMapK,groupRewardMapV);
        }
    }
    
    /// <summary>
    /// Mirror of toWriteBytesFull without the object block; any change to record order here must
    /// also be made in toReadBytesSimple.
    /// </summary>
    protected override void toWriteBytesSimple(BytesWriteStream stream)
    {
        stream.writeInt(lastRandomScoreId);
        //map
        if(groupScoreMap!=null)
        {
            stream.writeLen(groupScoreMap.size());
            
            if(!groupScoreMap.isEmpty())
            {
                int groupScoreMapF=groupScoreMap.getFreeValue();
                
                int[] groupScoreMapK=groupScoreMap.getKeys();
                int groupScoreMapV;
                int[] groupScoreMapR=groupScoreMap.getValues();
                int groupScoreMapV2;
                
                for(int groupScoreMapI=groupScoreMapK.Length-1;groupScoreMapI >= 0;--groupScoreMapI)
                {
                    if((groupScoreMapV=groupScoreMapK[groupScoreMapI])!=groupScoreMapF)
                    {
                        groupScoreMapV2=groupScoreMapR[groupScoreMapI];
                        stream.writeInt(groupScoreMapV);
                        stream.writeInt(groupScoreMapV2);
                    }
                }
            }
        }
        else
        {
            // A null int map writes no count and is reported; the set map is still written after
            // it.
            nullObjError("groupScoreMap");
        }
        //map
        if(groupRewardMap!=null)
        {
            stream.writeLen(groupRewardMap.size());
            
            if(!groupRewardMap.isEmpty())
            {
                int groupRewardMapF=groupRewardMap.getFreeValue();
                
                int[] groupRewardMapK=groupRewardMap.getKeys();
                int groupRewardMapV;
                IntSet[] groupRewardMapR=groupRewardMap.getValues();
                IntSet groupRewardMapV2;
                
                for(int groupRewardMapI=groupRewardMapK.Length-1;groupRewardMapI >= 0;--groupRewardMapI)
                {
                    if((groupRewardMapV=groupRewardMapK[groupRewardMapI])!=groupRewardMapF)
                    {
                        groupRewardMapV2=groupRewardMapR[groupRewardMapI];
                        stream.writeInt(groupRewardMapV);
                        //set
                        if(groupRewardMapV2!=null)
                        {
                            stream.writeLen(groupRewardMapV2.size());
                            
                            if(!groupRewardMapV2.isEmpty())
                            {
                                int groupRewardMapVf=groupRewardMapV2.getFreeValue();
                                
                                int[] groupRewardMapVk=groupRewardMapV2.getKeys();
                                int groupRewardMapVv;
                                
                                for(int groupRewardMapVi=groupRewardMapVk.Length-1;groupRewardMapVi >= 0;--groupRewardMapVi)
                                {
                                    if((groupRewardMapVv=groupRewardMapVk[groupRewardMapVi])!=groupRewardMapVf)
                                    {
                                        stream.writeInt(groupRewardMapVv);
                                    }
                                }
                            }
                        }
                        else
                        {
                            this.nullObjError("groupRewardMapV");
                        }
                    }
                }
            }
        }
        else
        {
            nullObjError("groupRewardMap");
        }
    }
    
    /// <summary>
    /// Copies references only, so afterwards both objects share both map instances and the IntSet
    /// values inside groupRewardMap; a source that is not a MainLevelCollectData leaves this object
    /// unchanged.
    /// </summary>
    protected override void toShadowCopy(BaseData data)
    {
        if(!(data is MainLevelCollectData))
        {
            return;
        }
        
        MainLevelCollectData mData=(MainLevelCollectData)data;
        
        lastRandomScoreId=mData.lastRandomScoreId;
        groupScoreMap=mData.groupScoreMap;
        groupRewardMap=mData.groupRewardMap;
    }
    
    /// <summary>
    /// Deep copy that reuses this object's map instances when present. Ints in groupScoreMap are
    /// copied by value, and every set in groupRewardMap is rebuilt as a new IntSet; a source of
    /// another type leaves this object unchanged.
    /// </summary>
    protected override void toCopy(BaseData data)
    {
        if(!(data is MainLevelCollectData))
        {
            return;
        }
        
        MainLevelCollectData mData=(MainLevelCollectData)data;
        
        lastRandomScoreId=mData.lastRandomScoreId;
        //map复制
        if(mData.groupScoreMap!=null)
        {
            if(groupScoreMap!=null)
            {
                groupScoreMap.clear();
                groupScoreMap.ensureCapacity(mData.groupScoreMap.size());
            }
            else
            {
                groupScoreMap=new IntIntMap(mData.groupScoreMap.size());
            }
            
            IntIntMap groupScoreMapT=groupScoreMap;
            
            if(!mData.groupScoreMap.isEmpty())
            {
                int groupScoreMapF=mData.groupScoreMap.getFreeValue();
                
                int[] groupScoreMapK=mData.groupScoreMap.getKeys();
                int groupScoreMapV;
                int[] groupScoreMapR=mData.groupScoreMap.getValues();
                int groupScoreMapV2;
                
                for(int groupScoreMapI=groupScoreMapK.Length-1;groupScoreMapI >= 0;--groupScoreMapI)
                {
                    if((groupScoreMapV=groupScoreMapK[groupScoreMapI])!=groupScoreMapF)
                    {
                        groupScoreMapV2=groupScoreMapR[groupScoreMapI];
                        // Int values need no cloning, so the value is put as it is.
                        groupScoreMapT.put(groupScoreMapV,(groupScoreMapV2));
                    }
                }
            }
        }
        else
        {
            groupScoreMap=null;
            // A null source int map makes this one null as well and is reported; the set map is
            // still copied.
            nullObjError("groupScoreMap");
        }
        //map复制
        if(mData.groupRewardMap!=null)
        {
            if(groupRewardMap!=null)
            {
                groupRewardMap.clear();
                groupRewardMap.ensureCapacity(mData.groupRewardMap.size());
            }
            else
            {
                groupRewardMap=new IntObjectMap<IntSet>(mData.groupRewardMap.size());
            }
            
            IntObjectMap<IntSet> groupRewardMapT=groupRewardMap;
            
            if(!mData.groupRewardMap.isEmpty())
            {
                int groupRewardMapF=mData.groupRewardMap.getFreeValue();
                
                int[] groupRewardMapK=mData.groupRewardMap.getKeys();
                int groupRewardMapV;
                IntSet[] groupRewardMapR=mData.groupRewardMap.getValues();
                IntSet groupRewardMapV2;
                
                for(int groupRewardMapI=groupRewardMapK.Length-1;groupRewardMapI >= 0;--groupRewardMapI)
                {
                    if((groupRewardMapV=groupRewardMapK[groupRewardMapI])!=groupRewardMapF)
                    {
                        groupRewardMapV2=groupRewardMapR[groupRewardMapI];
                        //set复制
                        if(groupRewardMapV2!=null)
                        {
                            // The copy fills a new IntSet element by element, so it never shares a
                            // set with the source; an empty source set becomes a new empty set,
                            // not null.
                            IntSet groupRewardMapVtemp=new IntSet();
                            
                            if(!groupRewardMapV2.isEmpty())
                            {
                                int groupRewardMapVf=groupRewardMapV2.getFreeValue();
                                
                                int[] groupRewardMapVk=groupRewardMapV2.getKeys();
                                int groupRewardMapVv;
                                
                                for(int groupRewardMapVi=groupRewardMapVk.Length-1;groupRewardMapVi >= 0;--groupRewardMapVi)
                                {
                                    if((groupRewardMapVv=groupRewardMapVk[groupRewardMapVi])!=groupRewardMapVf)
                                    {
                                        groupRewardMapVtemp.add(groupRewardMapVv);
                                    }
                                }
                            }
                            
                            groupRewardMapT.put(groupRewardMapV,(groupRewardMapVtemp));
                        }
                        else
                        {
                            // A null source set stays null under the same key here and is also
                            // reported through nullObjError.
                            groupRewardMapT.put(groupRewardMapV,null);
                            nullObjError("groupRewardMapU");
                        }
                    }
                }
            }
        }
        else
        {
            groupRewardMap=null;
            // A null source set map makes this one null as well and is reported through
            // nullObjError.
            nullObjError("groupRewardMap");
        }
    }
    
    /// <summary>
    /// Casts without a type check, so the argument is expected to be a MainLevelCollectData.
    /// Compares lastRandomScoreId, then groupScoreMap, then groupRewardMap, and returns false at
    /// the first difference; two null maps count as equal, while one null and one non-null do not.
    /// </summary>
    protected override bool toDataEquals(BaseData data)
    {
        MainLevelCollectData mData=(MainLevelCollectData)data;
        
        if(lastRandomScoreId!=mData.lastRandomScoreId)
        {
            return false;
        }
        
        //map
        if(mData.groupScoreMap!=null)
        {
            if(groupScoreMap==null)
            {
                return false;
            }
            
            // Unequal entry counts return false before any lookup, so the loop only has to walk
            // this map's keys.
            if(groupScoreMap.size()!=mData.groupScoreMap.size())
            {
                return false;
            }
            
            IntIntMap groupScoreMapT=mData.groupScoreMap;
            
            if(!groupScoreMap.isEmpty())
            {
                int groupScoreMapF=groupScoreMap.getFreeValue();
                
                int[] groupScoreMapK=groupScoreMap.getKeys();
                int groupScoreMapV;
                int[] groupScoreMapR=groupScoreMap.getValues();
                int groupScoreMapV2;
                int groupScoreMapU;
                
                for(int groupScoreMapI=groupScoreMapK.Length-1;groupScoreMapI >= 0;--groupScoreMapI)
                {
                    if((groupScoreMapV=groupScoreMapK[groupScoreMapI])!=groupScoreMapF)
                    {
                        groupScoreMapV2=groupScoreMapR[groupScoreMapI];
                        groupScoreMapU=groupScoreMapT.get(groupScoreMapV);
                        // The contains test makes a key that is missing from the other map a
                        // difference, even when get's result for it equals this map's value.
                        if(groupScoreMapV2!=groupScoreMapU || !groupScoreMapT.contains(groupScoreMapV))
                        {
                            return false;
                        }
                    }
                }
            }
        }
        else
        {
            if(groupScoreMap!=null)
            {
                return false;
            }
        }
        
        //map
        if(mData.groupRewardMap!=null)
        {
            if(groupRewardMap==null)
            {
                return false;
            }
            
            // Unequal entry counts in the set maps return false before any set is compared.
            if(groupRewardMap.size()!=mData.groupRewardMap.size())
            {
                return false;
            }
            
            IntObjectMap<IntSet> groupRewardMapT=mData.groupRewardMap;
            
            if(!groupRewardMap.isEmpty())
            {
                int groupRewardMapF=groupRewardMap.getFreeValue();
                
                int[] groupRewardMapK=groupRewardMap.getKeys();
                int groupRewardMapV;
                IntSet[] groupRewardMapR=groupRewardMap.getValues();
                IntSet groupRewardMapV2;
                IntSet groupRewardMapU;
                
                for(int groupRewardMapI=groupRewardMapK.Length-1;groupRewardMapI >= 0;--groupRewardMapI)
                {
                    if((groupRewardMapV=groupRewardMapK[groupRewardMapI])!=groupRewardMapF)
                    {
                        groupRewardMapV2=groupRewardMapR[groupRewardMapI];
                        groupRewardMapU=groupRewardMapT.get(groupRewardMapV);
                        // A null set on one side and a non-null set on the other is a difference;
                        // both null counts as equal for that key.
                        if(groupRewardMapU!=null)
                        {
                            if(groupRewardMapV2==null)
                            {
                                return false;
                            }
                            
                            //set
                            if(groupRewardMapV2.size()!=groupRewardMapU.size())
                            {
                                return false;
                            }
                            
                            IntSet groupRewardMapVtemp=groupRewardMapU;
                            
                            if(!groupRewardMapV2.isEmpty())
                            {
                                int groupRewardMapVf=groupRewardMapV2.getFreeValue();
                                
                                int[] groupRewardMapVk=groupRewardMapV2.getKeys();
                                int groupRewardMapVv;
                                
                                for(int groupRewardMapVi=groupRewardMapVk.Length-1;groupRewardMapVi >= 0;--groupRewardMapVi)
                                {
                                    if((groupRewardMapVv=groupRewardMapVk[groupRewardMapVi])!=groupRewardMapVf)
                                    {
                                        if(!groupRewardMapVtemp.contains(groupRewardMapVv))
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        else if(groupRewardMapV2!=null)
                        {
                            return false;
                        }
                    }
                }
            }
        }
        else
        {
            if(groupRewardMap!=null)
            {
                return false;
            }
        }
        
        return true;
    }
    
    /// <summary>
    /// Appends an indented, one-line-per-field dump. For example, lastRandomScoreId 5 with scores
    /// {3:40} gives the line lastRandomScoreId:5, then groupScoreMap:Map&lt;int,int&gt;(1) followed
    /// by a braced block holding 3:40, then groupRewardMap with its own count and braces.
    /// </summary>
    protected override void toWriteDataString(DataWriter writer)
    {
        writer.writeTabs();writer.sb.Append("lastRandomScoreId");
        writer.sb.Append(':');
        writer.sb.Append(lastRandomScoreId);
        writer.writeEnter();
        writer.writeTabs();writer.sb.Append("groupScoreMap");
        writer.sb.Append(':');
        writer.sb.Append("Map<int,int>");if(groupScoreMap!=null)
        {
            writer.sb.Append('(');
            writer.sb.Append(groupScoreMap.size());
            writer.sb.Append(')');
            writer.writeEnter();
            writer.writeLeftBrace();
            if(!groupScoreMap.isEmpty())
            {
                int groupScoreMapF=groupScoreMap.getFreeValue();
                
                int[] groupScoreMapK=groupScoreMap.getKeys();
                int groupScoreMapV;
                int[] groupScoreMapR=groupScoreMap.getValues();
                int groupScoreMapV2;
                
                for(int groupScoreMapI=groupScoreMapK.Length-1;groupScoreMapI >= 0;--groupScoreMapI)
                {
                    if((groupScoreMapV=groupScoreMapK[groupScoreMapI])!=groupScoreMapF)
                    {
                        groupScoreMapV2=groupScoreMapR[groupScoreMapI];
                        writer.writeTabs();
                        writer.sb.Append(groupScoreMapV);
                        writer.sb.Append(':');
                        writer.sb.Append(groupScoreMapV2);writer.writeEnter();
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
        writer.writeTabs();writer.sb.Append("groupRewardMap");
        writer.sb.Append(':');
        writer.sb.Append("Map<int,IntSet>");if(groupRewardMap!=null)
        {
            writer.sb.Append('(');
            writer.sb.Append(groupRewardMap.size());
            writer.sb.Append(')');
            writer.writeEnter();
            writer.writeLeftBrace();
            if(!groupRewardMap.isEmpty())
            {
                int groupRewardMapF=groupRewardMap.getFreeValue();
                
                int[] groupRewardMapK=groupRewardMap.getKeys();
                int groupRewardMapV;
                IntSet[] groupRewardMapR=groupRewardMap.getValues();
                IntSet groupRewardMapV2;
                
                for(int groupRewardMapI=groupRewardMapK.Length-1;groupRewardMapI >= 0;--groupRewardMapI)
                {
                    if((groupRewardMapV=groupRewardMapK[groupRewardMapI])!=groupRewardMapF)
                    {
                        groupRewardMapV2=groupRewardMapR[groupRewardMapI];
                        writer.writeTabs();
                        writer.sb.Append(groupRewardMapV);
                        writer.sb.Append(':');
                        // Each set value is dumped as Set<int>(count) followed by a nested braced
                        // block with one element per line; for example, a set {2,9} under key 3
                        // gives 3:Set<int>(2) and then the two element lines.
                        writer.sb.Append("Set<int>");if(groupRewardMapV2!=null)
                        {
                            writer.sb.Append('(');
                            writer.sb.Append(groupRewardMapV2.size());
                            writer.sb.Append(')');
                            writer.writeEnter();
                            writer.writeLeftBrace();
                            if(!groupRewardMapV2.isEmpty())
                            {
                                int groupRewardMapVf=groupRewardMapV2.getFreeValue();
                                
                                int[] groupRewardMapVk=groupRewardMapV2.getKeys();
                                int groupRewardMapVv;
                                
                                for(int groupRewardMapVi=groupRewardMapVk.Length-1;groupRewardMapVi >= 0;--groupRewardMapVi)
                                {
                                    if((groupRewardMapVv=groupRewardMapVk[groupRewardMapVi])!=groupRewardMapVf)
                                    {
                                        writer.writeTabs();
                                        writer.sb.Append(groupRewardMapVv);writer.writeEnter();
                                    }
                                }
                            }
                            writer.writeRightBrace();
                        }
                        else
                        {
                            // A null set shows as =null right after Set<int>.
                            writer.sb.Append("=null");
                        }
                        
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
    }
    
    /// <summary>
    /// Gives a new instance two empty maps so its writers take the non-null branches;
    /// lastRandomScoreId keeps its default of 0.
    /// </summary>
    public override void initDefault()
    {
        groupScoreMap=new IntIntMap();
        groupRewardMap=new IntObjectMap<IntSet>();
    }
    
    /// <summary>
    /// Zeroes lastRandomScoreId and drops both map references. The maps are not cleared, so any
    /// other holder of those instances, such as one set up by toShadowCopy, keeps their contents.
    /// </summary>
    protected override void toRelease(DataPool pool)
    {
        lastRandomScoreId=0;
        groupScoreMap=null;
        groupRewardMap=null;
    }
}
