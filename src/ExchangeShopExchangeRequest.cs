/*
 * Exchange request naming a function ID and the item ID to exchange. The bytes override writes
 * functionID then id inside one object block after the base class's data, the string override
 * prints the same two fields for logs, and toRelease zeroes both. Instances come from create,
 * which obtains one from BytesControl under dataID 15832 and sets both fields.
 */
using UnityEngine;
using ShineEngine;

/** 兑换 */
public class ExchangeShopExchangeRequest:HGameRequest
{
    public const int dataID=15832;

    /** 功能ID */
    public int functionID;

    /** 要兑换的物品ID */
    public int id;

    public ExchangeShopExchangeRequest()
    {
        _dataID=dataID;
    }

    protected override void copyData()
    {
        base.copyData();
        
    }

    public override string getDataClassName()
    {
        return "ExchangeShopExchangeRequest";
    }

    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        base.toWriteBytesFull(stream);
        
        // The position returned by startWriteObj is passed back to endWriteObj, bracketing exactly
        // the fields of this class.
        int _sizePos=stream.startWriteObj();


        stream.writeInt(functionID);


        stream.writeInt(id);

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
        writer.writeTabs();
        writer.sb.Append("id");
        writer.sb.Append(':');
        writer.sb.Append(id);
        writer.writeEnter();
    }
    
    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);
        functionID=0;
        id=0;
    }

    /** 创建 */
    public static ExchangeShopExchangeRequest create(int functionID,int id)
    {
        ExchangeShopExchangeRequest re=(ExchangeShopExchangeRequest)BytesControl.createRequest(ExchangeShopExchangeRequest.dataID);
        re.functionID=functionID;
        re.id=id;
        return re;
    }
}
