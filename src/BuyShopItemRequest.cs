/*
 * Shop purchase request that carries a shop type and a target ID. It writes these two ints as one
 * object block after whatever HGameRequest writes, prints them as name:value lines for debugging,
 * and clears them to 0 on release so a pooled instance holds no stale values.
 * BuyShopItemArgsRequest derives from it and appends its own block after this one.
 */
using UnityEngine;
using ShineEngine;

public class BuyShopItemRequest:HGameRequest
{
    public const int dataID=15822;

    public int shopType;

    public int targetID;

    public BuyShopItemRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "BuyShopItemRequest";
    }

    protected override void toWriteDataString(DataWriter writer)
    {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("shopType");
        writer.sb.Append(':');
        writer.sb.Append(shopType);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("targetID");
        writer.sb.Append(':');
        writer.sb.Append(targetID);
        writer.writeEnter();
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        int _sizePos=stream.startWriteObj();


        stream.writeInt(shopType);


        stream.writeInt(targetID);

        stream.endWriteObj(_sizePos);
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        shopType=0;
        targetID=0;
    }

    /** 创建 */
    public static BuyShopItemRequest create(int shopType,int targetID)
    {
        // The cast assumes BytesControl returns an object of this class for this dataID; any other
        // type makes the cast throw.
        BuyShopItemRequest re=(BuyShopItemRequest)BytesControl.createRequest(BuyShopItemRequest.dataID);
        re.shopType=shopType;
        re.targetID=targetID;
        return re;
    }
}
