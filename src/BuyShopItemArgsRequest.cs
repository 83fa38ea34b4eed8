/*
 * Request message that extends the shop purchase request with two extra integer arguments, args
 * and args2. Serialization runs the base class first, so the byte stream carries the inherited
 * shopType and targetID before a second object block holding args and then args2, and the text
 * dump follows the same order. create is the intended entry point: it takes an instance from
 * BytesControl by dataID and fills all four fields.
 */
using UnityEngine;
using ShineEngine;

public class BuyShopItemArgsRequest:BuyShopItemRequest
{
    public new const int dataID=15821;

    public int args2=-1;

    public int args=-1;

    public BuyShopItemArgsRequest()
    {
        // Runs after the base constructor, which has already set _dataID to 15822; this overwrite
        // makes the instance report 15821.
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "BuyShopItemArgsRequest";
    }

    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("args");
        writer.sb.Append(':');
        writer.sb.Append(args);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("args2");
        writer.sb.Append(':');
        writer.sb.Append(args2);
        writer.writeEnter();
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        // args is written before args2, and a reader must take them in this order.
        stream.writeInt(args);


        stream.writeInt(args2);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        args=0;
        args2=0;
    }

    /** 创建 */
    public static BuyShopItemArgsRequest create(int shopType,int targetID,int args,int args2)
    {
        BuyShopItemArgsRequest re=(BuyShopItemArgsRequest)BytesControl.createRequest(BuyShopItemArgsRequest.dataID);
        re.shopType=shopType;
        re.targetID=targetID;
        re.args=args;
        re.args2=args2;
        return re;
    }
}
