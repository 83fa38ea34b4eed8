/*
 * Request to refresh one friend moment, sending the moment ID and, per its comment, the ID of the
 * last comment already fetched. Both ints go into one object block after the base data, momentID
 * first; the text dump follows the same order, and release zeroes both. create fills them under
 * dataID 15900.
 */
using UnityEngine;
using ShineEngine;

public class TryRefreshFriendMomentsRequest:HGameRequest
{
    public const int dataID=15900;

    /** 动态ID */
    public int momentID;

    /** 最后已拉取评论ID */
    public int momentMessageID;

    public TryRefreshFriendMomentsRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "TryRefreshFriendMomentsRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        // momentID is written before momentMessageID; both are ints, so swapping the lines would
        // not fail at write time, but a reader would get the two values exchanged.
        stream.writeInt(momentID);


        stream.writeInt(momentMessageID);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("momentID");
        writer.sb.Append(':');
        writer.sb.Append(momentID);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("momentMessageID");
        writer.sb.Append(':');
        writer.sb.Append(momentMessageID);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        momentID=0;
        momentMessageID=0;
    }

    /** 创建 */
    public static TryRefreshFriendMomentsRequest create(int momentID,int momentMessageID)
    {
        TryRefreshFriendMomentsRequest re=(TryRefreshFriendMomentsRequest)BytesControl.createRequest(TryRefreshFriendMomentsRequest.dataID);
        re.momentID=momentID;
        re.momentMessageID=momentMessageID;
        return re;
    }
}
