/*
 * Request that carries a single goods ID, goodId. create takes an instance from BytesControl under
 * dataID 15850 and sets the field; the bytes override writes it as one int in its own object block
 * after the base data, the string override prints it, and toRelease resets it to 0 for reuse.
 */
using UnityEngine;
using ShineEngine;

public class GetSubRewardRequest:HGameRequest
{
    public int goodId;

    public const int dataID=15850;

    public GetSubRewardRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "GetSubRewardRequest";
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
        // Resetting to 0 leaves a pooled instance with no goods ID from its previous use.
        goodId=0;
    }

    /** 创建 */
    public static GetSubRewardRequest create(int goodId)
    {
        GetSubRewardRequest re=(GetSubRewardRequest)BytesControl.createRequest(GetSubRewardRequest.dataID);
        re.goodId=goodId;
        return re;
    }
}
