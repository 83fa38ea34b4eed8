/*
 * Request to remove a player from a community, naming the player by a 64-bit playerID that, per
 * its comment, is the ID within the community. It writes the ID as a long in its own object block
 * after the base data, prints it in the text dump, and clears it on release; create supplies a
 * ready instance under dataID 16017.
 */
using UnityEngine;
using ShineEngine;

public class KickCommunityPlayerRequest:HGameRequest
{
    public const int dataID=16017;

    /** 目标社区内id */
    public long playerID;

    public KickCommunityPlayerRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "KickCommunityPlayerRequest";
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
        // Cleared so a reused instance does not target the previous player.
        playerID=0;
    }

    /** 创建 */
    public static KickCommunityPlayerRequest create(long playerID)
    {
        KickCommunityPlayerRequest re=(KickCommunityPlayerRequest)BytesControl.createRequest(KickCommunityPlayerRequest.dataID);
        re.playerID=playerID;
        return re;
    }
}
