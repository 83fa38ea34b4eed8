/*
 * Request to remove a drifting bottle, named by its 64-bit instanceID. It follows the same pattern
 * as the open request with dataID 15884: create sets the ID, the bytes override writes it as a
 * long in a separate object block after the base data, the string override prints it, and release
 * zeroes it.
 */
using UnityEngine;
using ShineEngine;

public class RemoveDriftingBottleRequest:HGameRequest
{
    public const int dataID=15884;

    /** 实例ID */
    public long instanceID;

    public RemoveDriftingBottleRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "RemoveDriftingBottleRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        // Uses writeLong because instanceID is a long; writeInt would not accept it without a
        // narrowing cast.
        stream.writeLong(instanceID);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("instanceID");
        writer.sb.Append(':');
        writer.sb.Append(instanceID);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        instanceID=0;
    }

    /** 创建 */
    public static RemoveDriftingBottleRequest create(long instanceID)
    {
        RemoveDriftingBottleRequest re=(RemoveDriftingBottleRequest)BytesControl.createRequest(RemoveDriftingBottleRequest.dataID);
        re.instanceID=instanceID;
        return re;
    }
}
