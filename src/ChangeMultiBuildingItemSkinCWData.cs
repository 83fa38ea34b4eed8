/*
 * Adds a buildID and an ordered IntList of ints to ClientOfflineWorkData under data ID 6245. Each
 * hook calls the base version first, then handles buildID followed by the list, which is written
 * as a length and then each element in list order. The full form puts these two inside their own
 * startWriteObj/endWriteObj frame after the base part. Readers and toCopy clear and refill an
 * existing list, or create one when it is null, which is the state toRelease leaves. Order matters
 * here: reading preserves it, and equality compares position by position.
 */
using ShineEngine;

/// <summary>
/// 批量更换皮肤
/// </summary>
public class ChangeMultiBuildingItemSkinCWData:ClientOfflineWorkData
{
  /// <summary>
  /// 数据ID
  /// </summary>
  public const int dataID=6245;

  /** 建筑ID */
  public int buildID;
  /** 需要替换的所有部件ID */
  public IntList groupItemIDList;

  public ChangeMultiBuildingItemSkinCWData()
  {
    _dataID=dataID;
  }

  public override string getDataClassName()
  {
    return "ChangeMultiBuildingItemSkinCWData";
  }

  protected override void toReadBytesFull(BytesReadStream stream)
  {
    base.toReadBytesFull(stream);
    int vSize=stream.startReadObj();
    buildID=stream.readInt();

    // len elements follow. The loop counts down only to run len times, while add appends in stream
    // order, so the list ends up in the order it was written.
    int len=stream.readLen();

    // An existing list is cleared and sized for len instead of replaced. When it is null, a new
    // list is made.
    if(groupItemIDList!=null)
    {
      groupItemIDList.clear();
      groupItemIDList.ensureCapacity(len);
    }
    else
    {
      groupItemIDList=new IntList();
    }
    
    IntList list1=groupItemIDList;
    
    for(int i=len-1;i>=0;--i)
    {
      int v;
      v=stream.readInt();
      list1.add(v);
    }
    stream.endReadObj(vSize);
  }

  protected override void toWriteBytesFull(BytesWriteStream stream)
  {
    base.toWriteBytesFull(stream);
    int mark=stream.startWriteObj();
    stream.writeInt(buildID);

    if(groupItemIDList!=null)
    {
      stream.writeLen(groupItemIDList.size());
      
      if(!groupItemIDList.isEmpty())
      {
        // The loop is bounded by the list's length(), not by the Length of the array from
        // getValues, so only list elements are written.
        int[] justArr=groupItemIDList.getValues();
        
        for(int i=0,len1=groupItemIDList.length();i<len1;i++)
        {
          int v=justArr[i];
          stream.writeInt(v);
        }
      }
    }
    else
    {
      // A null list goes to nullObjError, and no length is written.
      nullObjError("groupItemIDList");
    }
    stream.endWriteObj(mark);
  }

  protected override void toReadBytesSimple(BytesReadStream stream)
  {
    // Mirrors the full read without the frame: base part first, then buildID, then a length and
    // that many elements.
    base.toReadBytesSimple(stream);
    buildID=stream.readInt();

    int len=stream.readLen();

    if(groupItemIDList!=null)
    {
      groupItemIDList.clear();
      groupItemIDList.ensureCapacity(len);
    }
    else
    {
      groupItemIDList=new IntList();
    }
    
    IntList list1=groupItemIDList;
    
    for(int i=len-1;i>=0;--i)
    {
      int v;
      v=stream.readInt();
      list1.add(v);
    }
  }

  protected override void toWriteBytesSimple(BytesWriteStream stream)
  {
    base.toWriteBytesSimple(stream);
    stream.writeInt(buildID);

    if(groupItemIDList!=null)
    {
      stream.writeLen(groupItemIDList.size());
      
      if(!groupItemIDList.isEmpty())
      {
        int[] justArr=groupItemIDList.getValues();
        
        for(int i=0,len1=groupItemIDList.length();i<len1;i++)
        {
          int v=justArr[i];
          stream.writeInt(v);
        }
      }
    }
    else
    {
      nullObjError("groupItemIDList");
    }
  }

  protected override void toShadowCopy(BaseData data)
  {
    base.toShadowCopy(data);
    
    if(!(data is ChangeMultiBuildingItemSkinCWData))
      return;
    
    ChangeMultiBuildingItemSkinCWData mData=(ChangeMultiBuildingItemSkinCWData)data;

    buildID=mData.buildID;
    // The list reference is shared, so adding to or clearing it through either object affects
    // both.
    groupItemIDList=mData.groupItemIDList;
  }

  protected override void toCopy(BaseData data)
  {
    base.toCopy(data);
    
    if(!(data is ChangeMultiBuildingItemSkinCWData))
      return;
    
    ChangeMultiBuildingItemSkinCWData mData=(ChangeMultiBuildingItemSkinCWData)data;

    buildID=mData.buildID;
    
    // toCopy refills this object's own list element by element in source order, so it stays
    // separate from the source.
    if(mData.groupItemIDList!=null)
    {
      if(groupItemIDList!=null)
      {
        groupItemIDList.clear();
        groupItemIDList.ensureCapacity(mData.groupItemIDList.size());
      }
      else
      {
        groupItemIDList=new IntList();
      }
      
      IntList list1=groupItemIDList;
      
      if(!mData.groupItemIDList.isEmpty())
      {
        int[] justArr=mData.groupItemIDList.getValues();
        
        for(int iN=0,lenN=mData.groupItemIDList.length();iN<lenN;iN++)
        {
          int v1=justArr[iN];
          int v=v1;
          list1.add(v);
        }
      }
    }
    else
    {
      // A null source list leaves this one null and is reported through nullObjError.
      groupItemIDList=null;
      nullObjError("groupItemIDList");
    }
  }

  protected override bool toDataEquals(BaseData data)
  {
    if(!base.toDataEquals(data))
      return false;
    
    ChangeMultiBuildingItemSkinCWData mData=(ChangeMultiBuildingItemSkinCWData)data;
    
    if(this.buildID!=mData.buildID)
      return false;
    
    if(mData.groupItemIDList!=null)
    {
      if(this.groupItemIDList==null)
        return false;
      
      // Lists of equal size must match at every index, so {1,2} and {2,1} are not equal. Two null
      // lists count as equal.
      if(this.groupItemIDList.size()!=mData.groupItemIDList.size())
        return false;
        
      IntList list1=this.groupItemIDList;
      IntList list2=mData.groupItemIDList;
      
      for(int i=list1.size()-1;i>=0;--i)
      {
        if(list1.get(i)!=list2.get(i))
          return false;
      }
    }
    else if(this.groupItemIDList!=null)
    {
      return false;
    }
    
    return true;
  }

  protected override void toWriteDataString(DataWriter writer)
  {
    base.toWriteDataString(writer);
    writer.writeTabs();
    writer.sb.Append("buildID");
    writer.sb.Append(':');
    writer.sb.Append(buildID);
    writer.writeEnter();
    
    writer.writeTabs();
    writer.sb.Append("groupItemIDList");
    writer.sb.Append(':');
    writer.sb.Append("List<int>");
    if(groupItemIDList!=null)
    {
      IntList list=groupItemIDList;
      int len=list.size();
      writer.sb.Append('(');
      writer.sb.Append(len);
      writer.sb.Append(')');
      writer.writeEnter();
      
      writer.writeLeftBrace();
      
      for(int i=0;i<len;++i)
      {
        int v=list.get(i);
        
        writer.writeTabs();
        // Each element prints as index:value, one per line inside braces, or =null when there is
        // no list.
        writer.sb.Append(i);
        writer.sb.Append(':');
        writer.sb.Append(v);
        writer.writeEnter();
      }
      
      writer.writeRightBrace();
    }
    else
    {
      writer.sb.Append("=null");
    }
    writer.writeEnter();
  }

  public override void initDefault()
  {
    base.initDefault();
    // A new object starts with an empty list, so its write hooks have a list to send.
    groupItemIDList=new IntList();
  }

  protected override void toRelease(DataPool pool)
  {
    base.toRelease(pool);
    buildID=0;
    // The list is dropped to null, and the next read or toCopy creates a new one.
    groupItemIDList=null;
  }
}
