/*
 * Request to salvage a drifting bottle that carries no fields of its own, so only dataID 15888 and
 * the base class's data distinguish it.
 */
using UnityEngine;
using ShineEngine;

public class SalvageDriftingBottleRequest:HGameRequest
{
    public const int dataID=15888;

    public SalvageDriftingBottleRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "SalvageDriftingBottleRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        // The block is opened and closed with nothing between, leaving an empty object block after
        // the base data.
        int _sizePos=stream.startWriteObj();


        stream.endWriteObj(_sizePos);
    }
    
    /** 创建 */
    public static SalvageDriftingBottleRequest create()
    {
        SalvageDriftingBottleRequest re=(SalvageDriftingBottleRequest)BytesControl.createRequest(SalvageDriftingBottleRequest.dataID);
        return re;
    }
}
