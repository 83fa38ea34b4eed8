/*
 * Serializable data type with ID 13143 and no fields, so its full read and write only open and
 * close an object frame.
 */
using ShineEngine;

public class CollectExchangePartData:BaseData
{
    /** 数据ID */
    public const int dataID=13143;
    
    public CollectExchangePartData()
    {
        // Copies the type ID into the base field so each instance reports which data type it is.
        _dataID=dataID;
    }
    
    public override string getDataClassName()
    {
        return "CollectExchangePartData";
    }
    
    /** 读取字节流(完整版) */
    protected override void toReadBytesFull(BytesReadStream stream)
    {
        // The version returned by startReadObj must be passed back to endReadObj to close the same
        // frame.
        int __version=stream.startReadObj();
        
        stream.endReadObj(__version);
    }
    
    /** 写入字节流(完整版) */
    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        int __version=stream.startWriteObj();
        
        stream.endWriteObj(__version);
    }
}
