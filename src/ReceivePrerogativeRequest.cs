/*
 * Request to claim a privilege gift pack, carrying one functionID that its comment ties to a mall
 * config entry. The single int is written in its own object block after the base class's data,
 * printed in the text dump, and reset to 0 when the instance is released to the pool; create
 * builds one under dataID 16051.
 */
using UnityEngine;
using ShineEngine;

/** 领取特权礼包 */
public class ReceivePrerogativeRequest:HGameRequest
{
    public const int dataID=16051;

    /** 商城配置id */
    public int functionID;

    public ReceivePrerogativeRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "ReceivePrerogativeRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        // The only field of this class, so this block holds nothing else.
        stream.writeInt(functionID);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("functionID");
        writer.sb.Append(':');
        writer.sb.Append(functionID);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        functionID=0;
    }

    /** 创建 */
    public static ReceivePrerogativeRequest create(int functionID)
    {
        ReceivePrerogativeRequest re=(ReceivePrerogativeRequest)BytesControl.createRequest(ReceivePrerogativeRequest.dataID);
        re.functionID=functionID;
        return re;
    }
}
