/*
 * Adds three ints, floor, groupID and itemID, to ClientOfflineWorkData under data ID 6244. Every
 * hook runs the base version first and then handles the three fields in the fixed order floor,
 * groupID, itemID, which the readers and writers of both forms must share. In the full form, the
 * base part is written first, and the three fields follow in their own startWriteObj/endWriteObj
 * frame.
 */
using ShineEngine;

/// <summary>
/// 玩家更换建筑皮肤
/// </summary>
public class ChangeBuildingItemSkinCWData:ClientOfflineWorkData
{
  /// <summary>
  /// 数据ID
  /// </summary>
  public const int dataID=6244;

  /** 更换建筑的楼层格子 */
  public int floor;
  /** 建筑部件组 */
  public int groupID;
  /** 部件ID */
  public int itemID;

  public ChangeBuildingItemSkinCWData()
  {
    _dataID=dataID;
  }

  public override string getDataClassName()
  {
    return "ChangeBuildingItemSkinCWData";
  }

  protected override void toReadBytesFull(BytesReadStream stream)
  {
    // Reads the base part first, then this class's frame. Reordering the fields here without doing
    // the same in toWriteBytesFull would put each value into the wrong field.
    base.toReadBytesFull(stream);
    int vSize=stream.startReadObj();
    floor=stream.readInt();
    groupID=stream.readInt();
    itemID=stream.readInt();
    stream.endReadObj(vSize);
  }

  protected override void toWriteBytesFull(BytesWriteStream stream)
  {
    base.toWriteBytesFull(stream);
    int mark=stream.startWriteObj();
    stream.writeInt(floor);
    stream.writeInt(groupID);
    stream.writeInt(itemID);
    stream.endWriteObj(mark);
  }

  protected override void toReadBytesSimple(BytesReadStream stream)
  {
    // The simple form drops the frame but keeps the base-first order and the same field order.
    base.toReadBytesSimple(stream);
    floor=stream.readInt();
    groupID=stream.readInt();
    itemID=stream.readInt();
  }

  protected override void toWriteBytesSimple(BytesWriteStream stream)
  {
    base.toWriteBytesSimple(stream);
    stream.writeInt(floor);
    stream.writeInt(groupID);
    stream.writeInt(itemID);
  }

  protected override void toShadowCopy(BaseData data)
  {
    // The base shadow copy runs even when data is another type. Only the three fields below depend
    // on the type check.
    base.toShadowCopy(data);
    
    if(!(data is ChangeBuildingItemSkinCWData))
      return;
    
    ChangeBuildingItemSkinCWData mData=(ChangeBuildingItemSkinCWData)data;

    floor=mData.floor;
    groupID=mData.groupID;
    itemID=mData.itemID;
  }

  protected override void toCopy(BaseData data)
  {
    base.toCopy(data);
    
    if(!(data is ChangeBuildingItemSkinCWData))
      return;
    
    ChangeBuildingItemSkinCWData mData=(ChangeBuildingItemSkinCWData)data;

    floor=mData.floor;
    groupID=mData.groupID;
    itemID=mData.itemID;
  }

  protected override bool toDataEquals(BaseData data)
  {
    // Base fields are compared first, then the cast assumes data is this type, and all three ints
    // must match.
    if(!base.toDataEquals(data))
      return false;
    
    ChangeBuildingItemSkinCWData mData=(ChangeBuildingItemSkinCWData)data;
    
    if(this.floor!=mData.floor)
      return false;
    
    if(this.groupID!=mData.groupID)
      return false;
    
    if(this.itemID!=mData.itemID)
      return false;
    
    return true;
  }

  protected override void toWriteDataString(DataWriter writer)
  {
    // The base fields are dumped first, then one tabbed name:value line for each of the three
    // fields.
    base.toWriteDataString(writer);
    writer.writeTabs();
    writer.sb.Append("floor");
    writer.sb.Append(':');
    writer.sb.Append(floor);
    writer.writeEnter();
    
    writer.writeTabs();
    writer.sb.Append("groupID");
    writer.sb.Append(':');
    writer.sb.Append(groupID);
    writer.writeEnter();
    
    writer.writeTabs();
    writer.sb.Append("itemID");
    writer.sb.Append(':');
    writer.sb.Append(itemID);
    writer.writeEnter();
  }

  public override void initDefault()
  {
    base.initDefault();
  }

  protected override void toRelease(DataPool pool)
  {
    // Base state is released first, then the three fields go back to 0.
    base.toRelease(pool);
    floor=0;
    groupID=0;
    itemID=0;
  }
}
