/*
 * Request that sends a text message to an existing drifting bottle, identified by a 64-bit
 * instanceID. Within one object block after the base data, the ID is written with writeLong and
 * the message with writeUTF, in that order; the text dump prints both, and release resets the ID
 * to 0 and the message to an empty string rather than null.
 */
using UnityEngine;
using ShineEngine;

public class SendDriftingBottleMessageRequest:HGameRequest
{
    public const int dataID=15890;

    /** 实例ID */
    public long instanceID;

    /** 消息 */
    public string message;

    public SendDriftingBottleMessageRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "SendDriftingBottleMessageRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        // instanceID is written before message, so a reader of this block must take the long
        // first.
        stream.writeLong(instanceID);

        stream.writeUTF(message);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("instanceID");
        writer.sb.Append(':');
        writer.sb.Append(instanceID);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("message");
        writer.sb.Append(':');
        writer.sb.Append(message);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        instanceID=0;
        message="";
    }

    /** 创建 */
    public static SendDriftingBottleMessageRequest create(long instanceID,string message)
    {
        SendDriftingBottleMessageRequest re=(SendDriftingBottleMessageRequest)BytesControl.createRequest(SendDriftingBottleMessageRequest.dataID);
        re.instanceID=instanceID;
        re.message=message;
        return re;
    }
}
