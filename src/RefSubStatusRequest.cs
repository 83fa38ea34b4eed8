/*
 * Request carrying one goodId, with the same shape as GetSubRewardRequest but its own dataID,
 * 15878. create sets the field; serialization writes it as an int in one object block after the
 * base data, the text dump prints it, and release resets it to 0.
 */
using UnityEngine;
using ShineEngine;

public class RefSubStatusRequest:HGameRequest
{
    public int goodId;

    public const int dataID=15878;

    public RefSubStatusRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "RefSubStatusRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        stream.writeInt(goodId);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("goodId");
        writer.sb.Append(':');
        writer.sb.Append(goodId);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        // Reset so a reused instance does not resend an old goods ID.
        goodId=0;
    }

    /** 创建 */
    public static RefSubStatusRequest create(int goodId)
    {
        RefSubStatusRequest re=(RefSubStatusRequest)BytesControl.createRequest(RefSubStatusRequest.dataID);
        re.goodId=goodId;
        return re;
    }
}
