/*
 * Carries two values, an int index and a long receiveTime, under data ID 6230, and implements the
 * BaseData hooks for them: byte reading and writing in a full and a simple form, shallow and full
 * copy, equality, a text dump and a reset on release. Every hook handles the fields in the same
 * order, index then receiveTime. The reader and writer of each form must keep that order to stay
 * in step.
 */
using ShineEngine;

/// <summary>
/// 建筑套装奖励数据
/// </summary>
public class BuildIngItemSuitIncomeFloorData:BaseData
{
  /// <summary>
  /// 数据ID
  /// </summary>
  public const int dataID=6230;

  /** 层索引 */
  public int index;
  /** 奖励领取时间 */
  public long receiveTime;

  public BuildIngItemSuitIncomeFloorData()
  {
    _dataID=dataID;
  }

  public override string getDataClassName()
  {
    return "BuildIngItemSuitIncomeFloorData";
  }

  /// <summary>
  /// The full form wraps the fields between startReadObj and endReadObj, which match the
  /// startWriteObj/endWriteObj pair in toWriteBytesFull. The simple form below reads the same
  /// fields with no wrapper.
  /// </summary>
  protected override void toReadBytesFull(BytesReadStream stream)
  {
    int vSize=stream.startReadObj();
    index=stream.readInt();
    receiveTime=stream.readLong();
    stream.endReadObj(vSize);
  }

  protected override void toWriteBytesFull(BytesWriteStream stream)
  {
    int mark=stream.startWriteObj();
    stream.writeInt(index);
    stream.writeLong(receiveTime);
    stream.endWriteObj(mark);
  }

  protected override void toReadBytesSimple(BytesReadStream stream)
  {
    index=stream.readInt();
    receiveTime=stream.readLong();
  }

  protected override void toWriteBytesSimple(BytesWriteStream stream)
  {
    stream.writeInt(index);
    stream.writeLong(receiveTime);
  }

  /// <summary>
  /// Both fields are value types, so the shadow copy and toCopy give the same result. A source of
  /// another type is ignored.
  /// </summary>
  protected override void toShadowCopy(BaseData data)
  {
    if(!(data is BuildIngItemSuitIncomeFloorData))
      return;
    
    BuildIngItemSuitIncomeFloorData mData=(BuildIngItemSuitIncomeFloorData)data;

    index=mData.index;
    receiveTime=mData.receiveTime;
  }

  protected override void toCopy(BaseData data)
  {
    if(!(data is BuildIngItemSuitIncomeFloorData))
      return;
    
    BuildIngItemSuitIncomeFloorData mData=(BuildIngItemSuitIncomeFloorData)data;

    index=mData.index;
    receiveTime=mData.receiveTime;
  }

  /// <summary>
  /// The cast is unchecked, so data must be a BuildIngItemSuitIncomeFloorData.
  /// </summary>
  protected override bool toDataEquals(BaseData data)
  {
    BuildIngItemSuitIncomeFloorData mData=(BuildIngItemSuitIncomeFloorData)data;
    
    if(this.index!=mData.index)
      return false;
    
    if(this.receiveTime!=mData.receiveTime)
      return false;
    
    return true;
  }

  protected override void toWriteDataString(DataWriter writer)
  {
    writer.writeTabs();
    writer.sb.Append("index");
    writer.sb.Append(':');
    writer.sb.Append(index);
    writer.writeEnter();
    
    writer.writeTabs();
    writer.sb.Append("receiveTime");
    writer.sb.Append(':');
    writer.sb.Append(receiveTime);
    writer.writeEnter();
  }

  public override void initDefault()
  {
  }

  protected override void toRelease(DataPool pool)
  {
    // Both fields go back to zero, which leaves the object equal to a newly constructed one.
    index=0;
    receiveTime=0L;
  }
}
