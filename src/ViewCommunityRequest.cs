/*
 * Request to view the community with a given 64-bit communityID, under dataID 16010. The single
 * long is written in its own object block after the base data, printed as a communityID line in
 * the text dump, and reset to 0 on release; create returns a filled instance obtained from
 * BytesControl.
 */
using UnityEngine;
using ShineEngine;

public class ViewCommunityRequest:HGameRequest
{
    public const int dataID=16010;

    /** 社区ID */
    public long communityID;

    public ViewCommunityRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "ViewCommunityRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        stream.writeLong(communityID);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("communityID");
        writer.sb.Append(':');
        writer.sb.Append(communityID);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        // Zeroed so a pooled instance does not carry the last viewed community into its next use.
        communityID=0;
    }

    /** 创建 */
    public static ViewCommunityRequest create(long communityID)
    {
        ViewCommunityRequest re=(ViewCommunityRequest)BytesControl.createRequest(ViewCommunityRequest.dataID);
        re.communityID=communityID;
        return re;
    }
}
