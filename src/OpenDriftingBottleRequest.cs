/*
 * Request to open one drifting bottle, identified by a 64-bit instanceID. create obtains the
 * instance from BytesControl under dataID 15859 and sets the ID; the bytes override writes it with
 * writeLong in its own object block after the base data, the string override prints it, and
 * toRelease sets it back to 0.
 */
using UnityEngine;
using ShineEngine;

public class OpenDriftingBottleRequest:HGameRequest
{
    public const int dataID=15859;

    public long instanceID;

    public OpenDriftingBottleRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "OpenDriftingBottleRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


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
        // Zeroed so a pooled instance reused for another bottle starts without the old ID.
        instanceID=0;
    }

    /** 创建 */
    public static OpenDriftingBottleRequest create(long instanceID)
    {
        OpenDriftingBottleRequest re=(OpenDriftingBottleRequest)BytesControl.createRequest(OpenDriftingBottleRequest.dataID);
        re.instanceID=instanceID;
        return re;
    }
}
