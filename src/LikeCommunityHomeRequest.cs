/*
 * Request that likes a player's community home, carrying the target playerID and a likeTimes
 * count. The byte form writes the long ID and then the int count inside one object block after the
 * base class's data; the text form and release handle the same two fields in the same order.
 * create fills both under dataID 16018.
 */
using UnityEngine;
using ShineEngine;

public class LikeCommunityHomeRequest:HGameRequest
{
    public const int dataID=16018;

    /** 目标id */
    public long playerID;

    /** 点赞数 */
    public int likeTimes;

    public LikeCommunityHomeRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "LikeCommunityHomeRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        // Order is playerID then likeTimes; swapping these lines changes the byte layout a reader
        // expects.
        stream.writeLong(playerID);


        stream.writeInt(likeTimes);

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
        writer.writeTabs();
        writer.sb.Append("likeTimes");
        writer.sb.Append(':');
        writer.sb.Append(likeTimes);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        playerID=0;
        likeTimes=0;
    }

    /** 创建 */
    public static LikeCommunityHomeRequest create(long playerID,int likeTimes)
    {
        LikeCommunityHomeRequest re=(LikeCommunityHomeRequest)BytesControl.createRequest(LikeCommunityHomeRequest.dataID);
        re.playerID=playerID;
        re.likeTimes=likeTimes;
        return re;
    }
}
