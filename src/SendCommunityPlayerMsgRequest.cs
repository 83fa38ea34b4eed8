/*
 * Community message carrying player text: it adds a string msg to the inherited type.
 * Serialization calls the parent first, so the stream holds the base data, a block with type, then
 * a block with msg written by writeUTF; release clears msg to an empty string after the parent
 * clears type.
 */
using UnityEngine;
using ShineEngine;

public class SendCommunityPlayerMsgRequest:SendCommunityMsgRequest
{
    public new const int dataID=16021;

    /** 消息文本 */
    public string msg;

    public SendCommunityPlayerMsgRequest()
    {
        // The parent constructor has already set _dataID to 16020; this line replaces it with
        // 16021.
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "SendCommunityPlayerMsgRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        stream.writeUTF(msg);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("msg");
        writer.sb.Append(':');
        writer.sb.Append(msg);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        msg="";
    }

    /** 创建 */
    public static SendCommunityPlayerMsgRequest create(int type,string msg)
    {
        SendCommunityPlayerMsgRequest re=(SendCommunityPlayerMsgRequest)BytesControl.createRequest(SendCommunityPlayerMsgRequest.dataID);
        re.type=type;
        re.msg=msg;
        return re;
    }
}
