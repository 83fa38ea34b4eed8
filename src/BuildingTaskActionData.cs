/*
 * Pairs an int type with an int array of arguments under data ID 6108 and implements the BaseData
 * hooks for them. On the wire the array comes after type, as a length followed by each element in
 * index order. The full form wraps both in one startReadObj/endReadObj frame. Readers and toCopy
 * reuse the current array only when its length already matches, and otherwise allocate a new one.
 * toShadowCopy shares the source array, while toCopy copies its elements.
 */
using ShineEngine;

/// <summary>
/// 建筑和任务行为数据
/// </summary>
public class BuildingTaskActionData:BaseData
{
  /// <summary>
  /// 数据ID
  /// </summary>
  public const int dataID=6108;

  /** 行为类型(BuildingTaskActionType) */
  public int type;
  /** 参数组 */
  public int[] args;

  public BuildingTaskActionData()
  {
    _dataID=dataID;
  }

  public override string getDataClassName()
  {
    return "BuildingTaskActionData";
  }

  protected override void toReadBytesFull(BytesReadStream stream)
  {
    int vSize=stream.startReadObj();
    type=stream.readInt();

    int len=stream.readLen();

    // Reuse needs an exact length match. With len 3, an existing array of length 3 is overwritten
    // in place, while one of length 2 or 4 is replaced by a new int[3]. A length of 0 gives an
    // empty array, not null.
    if(args==null || args.Length!=len)
      args=new int[len];

    int[] values=args;
    
    for(int i=0;i<len;++i)
    {
      int v;
      v=stream.readInt();
      values[i]=v;
    }
    stream.endReadObj(vSize);
  }

  protected override void toWriteBytesFull(BytesWriteStream stream)
  {
    int mark=stream.startWriteObj();
    stream.writeInt(type);

    // A null array is sent to nullObjError, and no length is written.
    if(args!=null)
    {
      int[] values=args;
      stream.writeLen(values.Length);
      
      for(int i=0,len=values.Length;i<len;i++)
      {
        int v=values[i];
        stream.writeInt(v);
      }
    }
    else
    {
      nullObjError("args");
    }
    stream.endWriteObj(mark);
  }

  protected override void toReadBytesSimple(BytesReadStream stream)
  {
    type=stream.readInt();

    // The simple form reads the same type, length and elements as the full form, just without the
    // frame.
    int len=stream.readLen();

    if(args==null || args.Length!=len)
      args=new int[len];

    int[] values=args;
    
    for(int i=0;i<len;++i)
    {
      int v;
      v=stream.readInt();
      values[i]=v;
    }
  }

  protected override void toWriteBytesSimple(BytesWriteStream stream)
  {
    stream.writeInt(type);

    if(args!=null)
    {
      int[] values=args;
      stream.writeLen(values.Length);
      
      for(int i=0,len=values.Length;i<len;i++)
      {
        int v=values[i];
        stream.writeInt(v);
      }
    }
    else
    {
      nullObjError("args");
    }
  }

  protected override void toShadowCopy(BaseData data)
  {
    if(!(data is BuildingTaskActionData))
      return;
    
    BuildingTaskActionData mData=(BuildingTaskActionData)data;

    type=mData.type;
    // Assigns the same array, so writes through either object show in both.
    args=mData.args;
  }

  protected override void toCopy(BaseData data)
  {
    if(!(data is BuildingTaskActionData))
      return;
    
    BuildingTaskActionData mData=(BuildingTaskActionData)data;

    type=mData.type;
    
    if(mData.args!=null)
    {
      int len1=mData.args.Length;
      
      if(args==null || args.Length!=len1)
        args=new int[len1];
      
      // Copies len1 elements into this object's own array, so the copy is independent of the
      // source.
      BytesControl.arrayCopy(mData.args,args,len1);
    }
    else
    {
      args=null;
      nullObjError("args");
    }
  }

  protected override bool toDataEquals(BaseData data)
  {
    BuildingTaskActionData mData=(BuildingTaskActionData)data;
    
    if(this.type!=mData.type)
      return false;
    
    if(mData.args!=null)
    {
      if(this.args==null)
        return false;
      
      // Arrays are equal only with the same length and the same value at every index. Both being
      // null also counts as equal.
      if(this.args.Length!=mData.args.Length)
        return false;
        
      int[] values1=this.args;
      int[] values2=mData.args;
      
      for(int i=0,len=values1.Length;i<len;i++)
      {
        if(values1[i]!=values2[i])
          return false;
      }
    }
    else if(this.args!=null)
    {
      return false;
    }
    
    return true;
  }

  protected override void toWriteDataString(DataWriter writer)
  {
    writer.writeTabs();
    writer.sb.Append("type");
    writer.sb.Append(':');
    writer.sb.Append(type);
    writer.writeEnter();
    
    writer.writeTabs();
    writer.sb.Append("args");
    writer.sb.Append(':');
    writer.sb.Append("Array<int>");
    if(args!=null)
    {
      int[] values=args;
      int len=values.Length;
      writer.sb.Append('(');
      writer.sb.Append(len);
      writer.sb.Append(')');
      writer.writeEnter();
      
      writer.writeLeftBrace();
      
      for(int i=0;i<len;++i)
      {
        int v=values[i];
        
        writer.writeTabs();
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
    // An empty array rather than null, so a fresh object writes a zero length.
    args=new int[0];
  }

  protected override void toRelease(DataPool pool)
  {
    type=0;
    // After this the array is null, so the next read allocates a new one.
    args=null;
  }
}
