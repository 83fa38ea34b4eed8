/*
 * Community message that refers to a system message by an int sysMsgID instead of sending text,
 * alongside the inherited type. Its bytes are the parent's output followed by a block holding
 * sysMsgID, the text dump adds one line after the parent's, and release zeroes sysMsgID after the
 * parent clears type.
 */
using UnityEngine;
using ShineEngine;

public class SendCommunityPlayerSysMsgRequest:SendCommunityMsgRequest
{
    public new const int dataID=16022;

    /** 消息id */
    public int sysMsgID;

    public SendCommunityPlayerSysMsgRequest()
    {
        // Runs after the parent constructor set 16020, so the final _dataID is 16022.
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "SendCommunityPlayerSysMsgRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        stream.writeInt(sysMsgID);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("sysMsgID");
        writer.sb.Append(':');
        writer.sb.Append(sysMsgID);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        sysMsgID=0;
    }

    /** 创建 */
    public static SendCommunityPlayerSysMsgRequest create(int type,int sysMsgID)
    {
        SendCommunityPlayerSysMsgRequest re=(SendCommunityPlayerSysMsgRequest)BytesControl.createRequest(SendCommunityPlayerSysMsgRequest.dataID);
        re.type=type;
        re.sysMsgID=sysMsgID;
        return re;
    }
}
