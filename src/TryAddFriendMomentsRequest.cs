/*
 * Request carrying one int id for a friend-moments action. create fills it under dataID 15899; the
 * bytes override writes it in its own object block after the base data, the string override prints
 * an id:value line, and toRelease resets it to 0 so a pooled instance carries no old value.
 */
using UnityEngine;
using ShineEngine;

public class TryAddFriendMomentsRequest:HGameRequest
{
    public const int dataID=15899;

    public int id;

    public TryAddFriendMomentsRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "TryAddFriendMomentsRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        stream.writeInt(id);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("id");
        writer.sb.Append(':');
        writer.sb.Append(id);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        id=0;
    }

    /** 创建 */
    public static TryAddFriendMomentsRequest create(int id)
    {
        // create is the way to get a filled instance; the public constructor alone sets only
        // _dataID and leaves id at 0.
        TryAddFriendMomentsRequest re=(TryAddFriendMomentsRequest)BytesControl.createRequest(TryAddFriendMomentsRequest.dataID);
        re.id=id;
        return re;
    }
}
