/*
 * Request to view a player, named by a 64-bit playerID that its comment scopes to the community.
 * create fills it under dataID 16023; the bytes override writes it with writeLong in one object
 * block after the base data, the text dump prints it, and release resets it to 0.
 */
using UnityEngine;
using ShineEngine;

public class ViewPlayerRequest:HGameRequest
{
    public const int dataID=16023;

    /** 社区内playerID */
    public long playerID;

    public ViewPlayerRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "ViewPlayerRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        // Written as a long to match the field, so a reader must read a long here.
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
    public static ViewPlayerRequest create(long playerID)
    {
        ViewPlayerRequest re=(ViewPlayerRequest)BytesControl.createRequest(ViewPlayerRequest.dataID);
        re.playerID=playerID;
        return re;
    }
}
