/*
 * Base request for community messages, holding an int type. It writes type in its own object block
 * after HGameRequest's data; SendCommunityPlayerMsgRequest and SendCommunityPlayerSysMsgRequest
 * derive from it, call this override first and add their own block afterwards, so type precedes
 * their fields on the wire.
 */
using UnityEngine;
using ShineEngine;

public class SendCommunityMsgRequest:HGameRequest
{
    public const int dataID=16020;

    /** 类型 */
    public int type;

    public SendCommunityMsgRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "SendCommunityMsgRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        stream.writeInt(type);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("type");
        writer.sb.Append(':');
        writer.sb.Append(type);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        // Derived classes call this through base.toRelease, so type is cleared for them too.
        type=0;
    }

    /** 创建 */
    public static SendCommunityMsgRequest create(int type)
    {
        SendCommunityMsgRequest re=(SendCommunityMsgRequest)BytesControl.createRequest(SendCommunityMsgRequest.dataID);
        re.type=type;
        return re;
    }
}
