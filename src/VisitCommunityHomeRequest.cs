/*
 * Request to visit the community home of the player given by a 64-bit playerID, under dataID
 * 16024. It has the same layout as ViewPlayerRequest, one long in its own object block after the
 * base data, and differs only in dataID and class name.
 */
using UnityEngine;
using ShineEngine;

public class VisitCommunityHomeRequest:HGameRequest
{
    public const int dataID=16024;

    /** 目标id */
    public long playerID;

    public VisitCommunityHomeRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "VisitCommunityHomeRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        stream.writeLong(playerID);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("playerID");
        writer.sb.Append(':');
        writer.sb.Append(playerID);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        playerID=0;
    }

    /** 创建 */
    public static VisitCommunityHomeRequest create(long playerID)
    {
        // The cast assumes BytesControl maps dataID 16024 to this class; otherwise the cast
        // throws.
        VisitCommunityHomeRequest re=(VisitCommunityHomeRequest)BytesControl.createRequest(VisitCommunityHomeRequest.dataID);
        re.playerID=playerID;
        return re;
    }
}
