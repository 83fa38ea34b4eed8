/*
 * Request that throws a new drifting bottle carrying only a message string; no instance ID is
 * sent. create sets the text under dataID 15898, the bytes override writes it with writeUTF in one
 * object block after the base data, the text dump prints it as is, and release sets it to an empty
 * string.
 */
using UnityEngine;
using ShineEngine;

public class ThrowDriftingBottleRequest:HGameRequest
{
    public const int dataID=15898;

    /** 消息 */
    public string message;

    public ThrowDriftingBottleRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "ThrowDriftingBottleRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        stream.writeUTF(message);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("message");
        writer.sb.Append(':');
        writer.sb.Append(message);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        // A reused instance holds an empty string, not null, until create sets new text.
        message="";
    }

    /** 创建 */
    public static ThrowDriftingBottleRequest create(string message)
    {
        ThrowDriftingBottleRequest re=(ThrowDriftingBottleRequest)BytesControl.createRequest(ThrowDriftingBottleRequest.dataID);
        re.message=message;
        return re;
    }
}
