/*
 * Adds one int id to ClientOfflineWorkData under data ID 6461. Each hook calls the base version
 * first, so the base fields always come ahead of id in the byte stream, in copies, in equality and
 * in the text dump. In the full form, the base writes its part and then id gets its own
 * startWriteObj/endWriteObj frame. The reader opens and closes that frame in the same place.
 */
using ShineEngine;

/// <summary>
/// 任务阶段奖励领取CW
/// </summary>
public class BuildTaskGotStageRewardCWData:ClientOfflineWorkData
{
  /// <summary>
  /// 数据ID
  /// </summary>
  public const int dataID=6461;

  /** 任务ID */
  public int id;

  public BuildTaskGotStageRewardCWData()
  {
    _dataID=dataID;
  }

  public override string getDataClassName()
  {
    return "BuildTaskGotStageRewardCWData";
  }

  protected override void toReadBytesFull(BytesReadStream stream)
  {
    // The base part must be read before this class's frame, matching the order in which
    // toWriteBytesFull writes them.
    base.toReadBytesFull(stream);
    int vSize=stream.startReadObj();
    id=stream.readInt();
    stream.endReadObj(vSize);
  }

  protected override void toWriteBytesFull(BytesWriteStream stream)
  {
    base.toWriteBytesFull(stream);
    int mark=stream.startWriteObj();
    stream.writeInt(id);
    stream.endWriteObj(mark);
  }

  protected override void toReadBytesSimple(BytesReadStream stream)
  {
    base.toReadBytesSimple(stream);
    id=stream.readInt();
  }

  protected override void toWriteBytesSimple(BytesWriteStream stream)
  {
    base.toWriteBytesSimple(stream);
    stream.writeInt(id);
  }

  protected override void toShadowCopy(BaseData data)
  {
    // The base copy runs before the type check. A source of another type therefore still gets its
    // base fields copied, while id is left as it was.
    base.toShadowCopy(data);
    
    if(!(data is BuildTaskGotStageRewardCWData))
      return;
    
    BuildTaskGotStageRewardCWData mData=(BuildTaskGotStageRewardCWData)data;

    id=mData.id;
  }

  protected override void toCopy(BaseData data)
  {
    base.toCopy(data);
    
    if(!(data is BuildTaskGotStageRewardCWData))
      return;
    
    BuildTaskGotStageRewardCWData mData=(BuildTaskGotStageRewardCWData)data;

    id=mData.id;
  }

  protected override bool toDataEquals(BaseData data)
  {
    // Equality fails fast on the base fields. The cast that follows assumes data is this same
    // type.
    if(!base.toDataEquals(data))
      return false;
    
    BuildTaskGotStageRewardCWData mData=(BuildTaskGotStageRewardCWData)data;
    
    if(this.id!=mData.id)
      return false;
    
    return true;
  }

  protected override void toWriteDataString(DataWriter writer)
  {
    base.toWriteDataString(writer);
    writer.writeTabs();
    writer.sb.Append("id");
    writer.sb.Append(':');
    writer.sb.Append(id);
    writer.writeEnter();
  }

  public override void initDefault()
  {
    base.initDefault();
  }

  protected override void toRelease(DataPool pool)
  {
    base.toRelease(pool);
    id=0;
  }
}
