/*
 * Stores a building's id, a map from group ID to item ID and a set of ints, under data ID 6107,
 * and implements the BaseData hooks over them. On the wire the order is buildID, then the map as a
 * length followed by key/value pairs, then the set as a length followed by its values. The full
 * form wraps all of it in one startReadObj/endReadObj frame. Readers reuse existing collections
 * and create them when null, which matters because toRelease nulls both collections while
 * initDefault gives fresh empty ones. toShadowCopy shares the source's collections; toCopy
 * rebuilds its own.
 */
using ShineEngine;

/// <summary>
/// 建筑数据
/// </summary>
public class BuildingData:BaseData
{
  /// <summary>
  /// 数据ID
  /// </summary>
  public const int dataID=6107;

  /** 建筑id */
  public int buildID=-1;
  /** 建筑部件组(groupID,itemID) */
  public IntIntMap buildingGroupMap=new IntIntMap();
  /** 未删除的垃圾堆 */
  public IntSet garbageSets=new IntSet();

  public BuildingData()
  {
    _dataID=dataID;
  }

  public override string getDataClassName()
  {
    return "BuildingData";
  }

  protected override void toReadBytesSimple(BytesReadStream stream)
  {
    buildID=stream.readInt();

    // The length prefix gives how many key/value pairs follow. The loop counts down only to run
    // len times, and put makes the order of pairs irrelevant.
    int len=stream.readLen();

    // An existing map is cleared and sized for len instead of replaced, so any other holder of the
    // same reference sees the new contents.
    if(buildingGroupMap!=null)
    {
      buildingGroupMap.clear();
      buildingGroupMap.ensureCapacity(len);
    }
    else
    {
      buildingGroupMap=new IntIntMap(len);
    }
    
    IntIntMap map1=buildingGroupMap;
    
    for(int i=len-1;i>=0;--i)
    {
      int key1;
      key1=stream.readInt();
      
      int val;
      val=stream.readInt();
      
      map1.put(key1,val);
    }

    int len1=stream.readLen();

    if(garbageSets!=null)
    {
      garbageSets.clear();
      garbageSets.ensureCapacity(len1);
    }
    else
    {
      garbageSets=new IntSet();
    }
    
    IntSet set=garbageSets;
    
    for(int i=len1-1;i>=0;--i)
    {
      int v;
      v=stream.readInt();
      set.add(v);
    }
  }

  protected override void toWriteBytesSimple(BytesWriteStream stream)
  {
    stream.writeInt(buildID);

    if(buildingGroupMap!=null)
    {
      // The count is size(), the number of live entries, while the loop below walks the whole key
      // array.
      stream.writeLen(buildingGroupMap.size());
      
      if(!buildingGroupMap.isEmpty())
      {
        // Slots whose key equals the free value are skipped as empty, so only live pairs are
        // written, in slot order rather than insertion order.
        int freeVal1=buildingGroupMap.getFreeValue();
        int[] keys1=buildingGroupMap.getKeys();
        int[] values=buildingGroupMap.getValues();
        int v2;
        
        for(int i=keys1.Length-1;i>=0;--i)
        {
          if((v2=keys1[i])!=freeVal1)
          {
            int val=values[i];
            
            stream.writeInt(v2);
            stream.writeInt(val);
          }
        }
      }
    }
    else
    {
      // A null map is passed to nullObjError, and no length is written for it.
      nullObjError("buildingGroupMap");
    }

    if(garbageSets!=null)
    {
      stream.writeLen(garbageSets.size());
      
      if(!garbageSets.isEmpty())
      {
        int freeVal1=garbageSets.getFreeValue();
        int[] keys1=garbageSets.getKeys();
        int v1;
        
        for(int i=keys1.Length-1;i>=0;--i)
        {
          if((v1=keys1[i])!=freeVal1)
          {
            stream.writeInt(v1);
          }
        }
      }
    }
    else
    {
      nullObjError("garbageSets");
    }
  }

  /// <summary>
  /// Shadow copy assigns the source's map and set references. Both objects then share them, and a
  /// change through one is seen by the other.
  /// </summary>
  protected override void toShadowCopy(BaseData data)
  {
    if(!(data is BuildingData))
      return;
    
    BuildingData mData=(BuildingData)data;

    buildID=mData.buildID;
    buildingGroupMap=mData.buildingGroupMap;
    garbageSets=mData.garbageSets;
  }

  protected override void toCopy(BaseData data)
  {
    if(!(data is BuildingData))
      return;
    
    BuildingData mData=(BuildingData)data;

    buildID=mData.buildID;
    
    // toCopy fills this object's own collections entry by entry, reusing them when they exist, so
    // later changes to the source do not reach this copy.
    if(mData.buildingGroupMap!=null)
    {
      if(buildingGroupMap!=null)
      {
        buildingGroupMap.clear();
        buildingGroupMap.ensureCapacity(mData.buildingGroupMap.size());
      }
      else
      {
        buildingGroupMap=new IntIntMap(mData.buildingGroupMap.size());
      }
      
      IntIntMap map1=buildingGroupMap;
      
      if(!mData.buildingGroupMap.isEmpty())
      {
        int freeVal=mData.buildingGroupMap.getFreeValue();
        int[] keys1=mData.buildingGroupMap.getKeys();
        int[] values=mData.buildingGroupMap.getValues();
        int v1;
        
        for(int i=keys1.Length-1;i>=0;--i)
        {
          if((v1=keys1[i])!=freeVal)
          {
            int val=values[i];
            int k2=v1;
            int v2=val;
            
            map1.put(k2,v2);
          }
        }
      }
    }
    else
    {
      // A null source map leaves this map null too and reports it through nullObjError.
      buildingGroupMap=null;
      nullObjError("buildingGroupMap");
    }

    if(mData.garbageSets!=null)
    {
      if(garbageSets!=null)
      {
        garbageSets.clear();
        garbageSets.ensureCapacity(mData.garbageSets.size());
      }
      else
      {
        garbageSets=new IntSet();
      }
      
      IntSet set=garbageSets;
      
      if(!mData.garbageSets.isEmpty())
      {
        int freeVal=mData.garbageSets.getFreeValue();
        int[] keys1=mData.garbageSets.getKeys();
        int v1;
        
        for(int i=keys1.Length-1;i>=0;--i)
        {
          if((v1=keys1[i])!=freeVal)
          {
            int v=v1;
            set.add(v);
          }
        }
      }
    }
    else
    {
      garbageSets=null;
      nullObjError("garbageSets");
    }
  }

  /// <summary>
  /// The cast is unchecked, so data must be a BuildingData. Each collection pair counts as equal
  /// when both are null, or when they have the same size and every entry here is found in the
  /// other.
  /// </summary>
  protected override bool toDataEquals(BaseData data)
  {
    BuildingData mData=(BuildingData)data;
    
    if(this.buildID!=mData.buildID)
      return false;
    
    if(mData.buildingGroupMap!=null)
    {
      if(this.buildingGroupMap==null)
        return false;
      
      // Equal sizes plus every entry here matching in the other means both maps hold the same
      // pairs. For example, {1:5} against {1:5} passes, and {1:5} against {1:6} fails on the
      // value.
      if(this.buildingGroupMap.size()!=mData.buildingGroupMap.size())
        return false;
      
      IntIntMap map2=mData.buildingGroupMap;
      
      if(!this.buildingGroupMap.isEmpty())
      {
        int freeVal=this.buildingGroupMap.getFreeValue();
        int[] keys1=this.buildingGroupMap.getKeys();
        int[] values=this.buildingGroupMap.getValues();
        int v1;
        
        for(int i=keys1.Length-1;i>=0;--i)
        {
          if((v1=keys1[i])!=freeVal)
          {
            int v2=values[i];
            
            // contains is checked as well, so a key missing from map2 cannot pass on whatever get
            // returns for it.
            if(v2!=map2.get(v1) || !map2.contains(v1))
              return false;
          }
        }
      }
    }
    else if(this.buildingGroupMap!=null)
    {
      return false;
    }

    if(mData.garbageSets!=null)
    {
      if(this.garbageSets==null)
        return false;
      
      // With equal sizes, finding every value of this set in set2 is enough for the two sets to
      // match.
      if(this.garbageSets.size()!=mData.garbageSets.size())
        return false;
      
      IntSet set2=mData.garbageSets;
      
      if(!this.garbageSets.isEmpty())
      {
        int freeVal=this.garbageSets.getFreeValue();
        int[] keys1=this.garbageSets.getKeys();
        int v1;
        
        for(int i=keys1.Length-1;i>=0;--i)
        {
          if((v1=keys1[i])!=freeVal)
          {
            if(!set2.contains(v1))
              return false;
          }
        }
      }
    }
    else if(this.garbageSets!=null)
    {
      return false;
    }
    
    return true;
  }

  /// <summary>
  /// Dumps each field on its own line. The collections show their type name and count, then one
  /// line per entry inside braces, or =null.
  /// </summary>
  protected override void toWriteDataString(DataWriter writer)
  {
    writer.writeTabs();
    writer.sb.Append("buildID");
    writer.sb.Append(':');
    writer.sb.Append(buildID);
    writer.writeEnter();
    
    writer.writeTabs();
    writer.sb.Append("buildingGroupMap");
    writer.sb.Append(':');
    writer.sb.Append("Map<int,int>");
    if(buildingGroupMap!=null)
    {
      writer.sb.Append('(');
      writer.sb.Append(buildingGroupMap.size());
      writer.sb.Append(')');
      writer.writeEnter();
      
      writer.writeLeftBrace();
      
      if(!buildingGroupMap.isEmpty())
      {
        int freeVal=buildingGroupMap.getFreeValue();
        int[] keys=buildingGroupMap.getKeys();
        int[] values=buildingGroupMap.getValues();
        int k;
        
        for(int i=keys.Length-1;i>=0;--i)
        {
          if((k=keys[i])!=freeVal)
          {
            int val=values[i];
            
            writer.writeTabs();
            writer.sb.Append(k);
            writer.sb.Append(':');
            writer.sb.Append(val);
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
    writer.sb.Append("garbageSets");
    writer.sb.Append(':');
    writer.sb.Append("Set<int>");
    if(garbageSets!=null)
    {
      writer.sb.Append('(');
      writer.sb.Append(garbageSets.size());
      writer.sb.Append(')');
      writer.writeEnter();
      
      writer.writeLeftBrace();
      
      if(!garbageSets.isEmpty())
      {
        int freeVal=garbageSets.getFreeValue();
        int[] keys=garbageSets.getKeys();
        int v;
        
        for(int i=keys.Length-1;i>=0;--i)
        {
          if((v=keys[i])!=freeVal)
          {
            writer.writeTabs();
            writer.sb.Append(v);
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
  /// Gives fresh empty collections, so a new object can be written without hitting nullObjError.
  /// </summary>
  public override void initDefault()
  {
    buildingGroupMap=new IntIntMap();
    garbageSets=new IntSet();
  }

  /// <summary>
  /// Same layout as the simple read, bracketed by startReadObj and endReadObj, with the vSize from
  /// the start handed back at the end.
  /// </summary>
  protected override void toReadBytesFull(BytesReadStream stream)
  {
    int vSize=stream.startReadObj();
    buildID=stream.readInt();

    int len=stream.readLen();

    if(buildingGroupMap!=null)
    {
      buildingGroupMap.clear();
      buildingGroupMap.ensureCapacity(len);
    }
    else
    {
      buildingGroupMap=new IntIntMap(len);
    }
    
    IntIntMap map1=buildingGroupMap;
    
    for(int i=len-1;i>=0;--i)
    {
      int key1;
      key1=stream.readInt();
      
      int val;
      val=stream.readInt();
      
      map1.put(key1,val);
    }

    int len1=stream.readLen();

    if(garbageSets!=null)
    {
      garbageSets.clear();
      garbageSets.ensureCapacity(len1);
    }
    else
    {
      garbageSets=new IntSet();
    }
    
    IntSet set=garbageSets;
    
    for(int i=len1-1;i>=0;--i)
    {
      int v;
      v=stream.readInt();
      set.add(v);
    }
    
    stream.endReadObj(vSize);
  }

  /// <summary>
  /// Must write exactly what toReadBytesFull reads, in the same order: buildID, map count and
  /// pairs, then set count and values, all inside one frame.
  /// </summary>
  protected override void toWriteBytesFull(BytesWriteStream stream)
  {
    int mark=stream.startWriteObj();
    stream.writeInt(buildID);

    if(buildingGroupMap!=null)
    {
      stream.writeLen(buildingGroupMap.size());
      
      if(!buildingGroupMap.isEmpty())
      {
        int freeVal1=buildingGroupMap.getFreeValue();
        int[] keys1=buildingGroupMap.getKeys();
        int[] values=buildingGroupMap.getValues();
        int v2;
        
        for(int i=keys1.Length-1;i>=0;--i)
        {
          if((v2=keys1[i])!=freeVal1)
          {
            int val=values[i];
            
            stream.writeInt(v2);
            stream.writeInt(val);
          }
        }
      }
    }
    else
    {
      nullObjError("buildingGroupMap");
    }

    if(garbageSets!=null)
    {
      stream.writeLen(garbageSets.size());
      
      if(!garbageSets.isEmpty())
      {
        int freeVal1=garbageSets.getFreeValue();
        int[] keys1=garbageSets.getKeys();
        int v1;
        
        for(int i=keys1.Length-1;i>=0;--i)
        {
          if((v1=keys1[i])!=freeVal1)
          {
            stream.writeInt(v1);
          }
        }
      }
    }
    else
    {
      nullObjError("garbageSets");
    }

    stream.endWriteObj(mark);
  }

  /// <summary>
  /// The collections are dropped to null rather than cleared. The readers and toCopy recreate them
  /// when they find null.
  /// </summary>
  protected override void toRelease(DataPool pool)
  {
    buildID=0;
    buildingGroupMap=null;
    garbageSets=null;
  }
}
