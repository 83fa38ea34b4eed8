/*
 * Request to search for a community by its 64-bit communityID. Byte, text and release handling
 * cover that single field: writeLong inside one object block after the base data, a
 * communityID:value line, and a reset to 0. create returns an instance under dataID 16012 with the
 * ID filled in.
 */
using UnityEngine;
using ShineEngine;

/** 搜索社区 */
public class SearchCommunityRequest:HGameRequest
{
    public const int dataID=16012;

    /** 社区ID */
    public long communityID;

    public SearchCommunityRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "SearchCommunityRequest";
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
        communityID=0;
    }

    /** 创建 */
    public static SearchCommunityRequest create(long communityID)
    {
        // The cast relies on BytesControl returning this class for dataID 16012; a mismatch throws
        // at the cast.
        SearchCommunityRequest re=(SearchCommunityRequest)BytesControl.createRequest(SearchCommunityRequest.dataID);
        re.communityID=communityID;
        return re;
    }
}
