/*
 * Holds activity state (start, end and join times, join counters, a charge value and the int array
 * levelData) and serializes it through the ShineEngine BaseData hooks. The full and simple byte
 * forms carry the same fields in the same order, and only the full one is wrapped in
 * startReadObj/endReadObj. On read and deep copy, the array is reused only when its length already
 * matches; otherwise it is reallocated. initDefault gives an empty array so a fresh object can be
 * written, while toRelease nulls it again.
 */
using System;
using ShineEngine;
public class EscapeData:BaseData
{
    /// <summary>
    /// Type number; the constructor stores the same value in _dataID, so the two must stay equal.
    /// </summary>
    public const int dataID=6400;
    /// <summary> 玩家数据 </summary>
    public int[] levelData;
    /// <summary> 活动结束时间 </summary>
    public long endTime;
    /// <summary> 活动开始时间 </summary>
    public long startTime;
    /// <summary> 可以参加的时间 </summary>
    public long canJoinTime;
    /// <summary>
    /// Read and written as a float and compared with an exact != in toDataEquals.
    /// </summary>
    public float currCharge;
    /// <summary> 参加期数 </summary>
    public int joinStage;
    /// <summary> 参加关卡 </summary>
    public int joinLevel;
    /// <summary> 可参加次数 </summary>
    public int joinNum;
    /// <summary>
    /// levelData stays null until initDefault, a read or toCopy sets it.
    /// </summary>
    public EscapeData()
    {
        _dataID=6400;
    }
    
    public override string getDataClassName()
    {
        return "EscapeData";
    }
    
    /// <summary>
    /// 读取字节流(完整版)
    /// </summary>
    protected override void toReadBytesFull(BytesReadStream stream)
    {
        // Wire order is levelData, startTime, endTime, canJoinTime, joinNum, currCharge,
        // joinStage, joinLevel, which differs from the declaration order. All four byte methods
        // must keep this order.
        int _subLen=stream.startReadObj();
        int len;
        // Array
        len=stream.readLen();
        // The current array is kept only when its length equals len. For example, a 3-element
        // array is refilled for len 3 but replaced for len 4. A null field with len 0 gets a
        // zero-length array, so levelData is non-null after any read.
        if(levelData == null || levelData.Length != len)
        {
            levelData=new int[len];
        }
        int[] levelData_values=levelData;
        for(int levelData_i=0;levelData_i < len;++levelData_i)
        {
            int levelData_v=stream.readInt();
            levelData_values[levelData_i]=levelData_v;
        }
        startTime=stream.readLong();
        endTime=stream.readLong();
        canJoinTime=stream.readLong();
        joinNum=stream.readInt();
        currCharge=stream.readFloat();
        joinStage=stream.readInt();
        joinLevel=stream.readInt();
        stream.endReadObj(_subLen);
    }
    
    /// <summary>
    /// 写入字节流(完整版)
    /// </summary>
    protected override void toWriteBytesFull(BytesWriteStream stream)
    {
        int _subLen=stream.startWriteObj();
        // Array
        if(levelData!=null)
        {
            // Length prefix, then each int in index order: [3,5] becomes length 2 followed by 3
            // and 5. A null array is reported through nullObjError and writes no prefix, though
            // the reader always expects one.
            int levelData_len=levelData.Length;
            stream.writeLen(levelData_len);
            for(int levelData_i=0;levelData_i < levelData_len;++levelData_i)
            {
                int levelData_v=levelData[levelData_i];
                stream.writeInt(levelData_v);
            }
        }
        else
        {
            nullObjError("levelData");
        }
        stream.writeLong(startTime);
        stream.writeLong(endTime);
        stream.writeLong(canJoinTime);
        stream.writeInt(joinNum);
        stream.writeFloat(currCharge);
        stream.writeInt(joinStage);
        stream.writeInt(joinLevel);
        stream.endWriteObj(_subLen);
    }
    
    /// <summary>
    /// 读取字节流(简版)
    /// </summary>
    protected override void toReadBytesSimple(BytesReadStream stream)
    {
        // Same sequence as the full reader without the object wrapper; pairs with
        // toWriteBytesSimple.
        int len;
        // Array
        len=stream.readLen();
        if(levelData == null || levelData.Length != len)
        {
            levelData=new int[len];
        }
        int[] levelData_values=levelData;
        for(int levelData_i=0;levelData_i < len;++levelData_i)
        {
            int levelData_v=stream.readInt();
            levelData_values[levelData_i]=levelData_v;
        }
        startTime=stream.readLong();
        endTime=stream.readLong();
        canJoinTime=stream.readLong();
        joinNum=stream.readInt();
        currCharge=stream.readFloat();
        joinStage=stream.readInt();
        joinLevel=stream.readInt();
    }
    
    /// <summary>
    /// 写入字节流(简版)
    /// </summary>
    protected override void toWriteBytesSimple(BytesWriteStream stream)
    {
        // Array
        if(levelData!=null)
        {
            // Same encoding as the full writer: the length, then the elements in index order.
            int levelData_len=levelData.Length;
            stream.writeLen(levelData_len);
            for(int levelData_i=0;levelData_i < levelData_len;++levelData_i)
            {
                int levelData_v=levelData[levelData_i];
                stream.writeInt(levelData_v);
            }
        }
        else
        {
            nullObjError("levelData");
        }
        stream.writeLong(startTime);
        stream.writeLong(endTime);
        stream.writeLong(canJoinTime);
        stream.writeInt(joinNum);
        stream.writeFloat(currCharge);
        stream.writeInt(joinStage);
        stream.writeInt(joinLevel);
    }
    
    /// <summary>
    /// 转换为影子拷贝(只做浅层拷贝)
    /// </summary>
    protected override void toShadowCopy(BaseData data)
    {
        // Shares the array reference with data, so writing to an element through either object
        // changes both; the other fields are plain values.
        if(!(data is EscapeData))
            return;
        EscapeData mData=(EscapeData)data;
        levelData=mData.levelData;
        startTime=mData.startTime;
        endTime=mData.endTime;
        canJoinTime=mData.canJoinTime;
        joinNum=mData.joinNum;
        currCharge=mData.currCharge;
        joinStage=mData.joinStage;
        joinLevel=mData.joinLevel;
    }
    
    /// <summary>
    /// 复制数据(返回是否成功)
    /// </summary>
    protected override void toCopy(BaseData data)
    {
        if(!(data is EscapeData))
            return;
        EscapeData mData=(EscapeData)data;
        // Deep copy of the array: it is reallocated only when the length differs and then filled
        // through BytesControl.arrayCopy with the source length. A null source nulls this field
        // and is reported through nullObjError.
        if(mData.levelData!=null)
        {
            int levelData_len=mData.levelData.Length;
            if(levelData == null || levelData.Length != levelData_len)
            {
                levelData=new int[levelData_len];
            }
            BytesControl.arrayCopy(mData.levelData,levelData,levelData_len);
        }
        else
        {
            levelData=null;
            nullObjError("levelData");
        }
        startTime=mData.startTime;
        endTime=mData.endTime;
        canJoinTime=mData.canJoinTime;
        joinNum=mData.joinNum;
        currCharge=mData.currCharge;
        joinStage=mData.joinStage;
        joinLevel=mData.joinLevel;
    }
    
    protected override bool toDataEquals(BaseData data)
    {
        // The cast is unchecked, so data of another type raises InvalidCastException. Arrays are
        // equal when both are null, or when they have the same length and equal values at every
        // index.
        EscapeData mData=(EscapeData)data;
        if(mData.levelData!=null)
        {
            if(levelData==null)
                return false;
            if(levelData.Length != mData.levelData.Length)
                return false;
            int[] levelData_val=levelData;
            int[] levelData_val2=mData.levelData;
            for(int levelData_i=0,levelData_len=levelData_val.Length;levelData_i < levelData_len;++levelData_i)
            {
                int levelData_v1=levelData_val[levelData_i];
                int levelData_v2=levelData_val2[levelData_i];
                if(levelData_v1!=levelData_v2)
                    return false;
            }
        }
        else if(levelData!=null)
            return false;
        if(startTime!=mData.startTime)
            return false;
        if(endTime!=mData.endTime)
            return false;
        if(canJoinTime!=mData.canJoinTime)
            return false;
        if(joinNum!=mData.joinNum)
            return false;
        // Exact float comparison, so a NaN currCharge makes two objects unequal even when one is a
        // copy of the other.
        if(currCharge!=mData.currCharge)
            return false;
        if(joinStage!=mData.joinStage)
            return false;
        if(joinLevel!=mData.joinLevel)
            return false;
        return true;
    }
    
    /// <summary>
    /// 写到数据字符串
    /// </summary>
    protected override void toWriteDataString(DataWriter writer)
    {
        // Dumps the fields as tabbed name:value lines. The array prints as Array<int>(n) followed
        // by index:value entries between braces, or as =null when missing.
        writer.writeTabs();
        writer.sb.Append("levelData");
        writer.sb.Append(':');
        writer.sb.Append("Array<int>");
        if(levelData!=null)
        {
            int[] levelData_val=levelData;
            int levelData_len=levelData_val.Length;
            writer.sb.Append('(');
            writer.sb.Append(levelData_len);
            writer.sb.Append(')');
            writer.writeEnter();
            writer.writeLeftBrace();
            for(int levelData_i=0;levelData_i < levelData_len;++levelData_i)
            {
                int levelData_v=levelData_val[levelData_i];
                writer.writeTabs();
                writer.sb.Append(levelData_i);
                writer.sb.Append(':');
                writer.sb.Append(levelData_v);
                writer.writeEnter();
            }
            writer.writeRightBrace();
        }
        else
        {
            writer.sb.Append("=null");
        }
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("startTime");
        writer.sb.Append(':');
        writer.sb.Append(startTime);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("endTime");
        writer.sb.Append(':');
        writer.sb.Append(endTime);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("canJoinTime");
        writer.sb.Append(':');
        writer.sb.Append(canJoinTime);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("joinNum");
        writer.sb.Append(':');
        writer.sb.Append(joinNum);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("currCharge");
        writer.sb.Append(':');
        writer.sb.Append(currCharge);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("joinStage");
        writer.sb.Append(':');
        writer.sb.Append(joinStage);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("joinLevel");
        writer.sb.Append(':');
        writer.sb.Append(joinLevel);
        writer.writeEnter();
    }
    
    /// <summary>
    /// 初始化初值
    /// </summary>
    public override void initDefault()
    {
        /** 玩家数据 */
        levelData=new int[0];
    }
    
    /// <summary>
    /// 执行回收
    /// </summary>
    protected override void toRelease(DataPool pool)
    {
        // Nulls the array instead of emptying it. Reads recreate it, but writing before
        // initDefault, a read or toCopy reaches nullObjError.
        levelData=null;
        startTime=0L;
        endTime=0L;
        canJoinTime=0L;
        joinNum=0;
        currCharge=(float)0;
        joinStage=0;
        joinLevel=0;
    }
}
