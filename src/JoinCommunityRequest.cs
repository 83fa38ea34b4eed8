/*
 * Request to join the community identified by a 64-bit communityID. create obtains the instance
 * from BytesControl under dataID 16011 and sets the ID; serialization appends one object block
 * holding the long after the base class's data, the text form prints communityID, and release
 * clears it to 0.
 */
using UnityEngine;
using ShineEngine;

public class JoinCommunityRequest:HGameRequest
{
    public const int dataID=16011;

    /** 社区ID */
    public long communityID;

    public JoinCommunityRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "JoinCommunityRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        // Written with writeLong to match the long field, so the reader must read it as a long.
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
        communityID=0;
    }

    /** 创建 */
    public static JoinCommunityRequest create(long communityID)
    {
        JoinCommunityRequest re=(JoinCommunityRequest)BytesControl.createRequest(JoinCommunityRequest.dataID);
        re.communityID=communityID;
        return re;
    }
}
