/*
 * Holds one bingo grid cell as three value fields (a number, a gold count and a completion flag)
 * and implements the BaseData hooks for byte serialization, copying, comparison, printing and
 * reset. Both byte formats carry number, goldNum and isComplete in that order, and the full format
 * adds the startWriteObj/endWriteObj bracket.
 */
using ShineEngine;

/// <summary>
/// Bingo网格数据(auto gen 2025-04-01 20:39:18)
/// </summary>
public class BingoGridData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6401;
	
	/// <summary>
	/// 数字
	/// </summary>
	public int number;
	
	/// <summary>
	/// 需收集的金币数
	/// </summary>
	public int goldNum;
	
	/// <summary>
	/// 是否已完成
	/// </summary>
	public bool isComplete;
	
	/// <summary>
	/// 构造
	/// </summary>
	public BingoGridData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "BingoGridData";
	}
	
	/// <summary>
	/// 读取字节流(完整读,和写入字节流配合,用于功能数据持久化,跨服传输建议使用简版函数)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The token from startReadObj goes back to endReadObj, pairing with the bracket written by
		// toWriteBytesFull.
		int _sizeLimit=stream.startReadObj();
		
		number=stream.readInt();
		
		goldNum=stream.readInt();
		
		isComplete=stream.readBoolean();
		
		stream.endReadObj(_sizeLimit);
	}
	
	/// <summary>
	///  写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _sizeLimit=stream.startWriteObj();
		
		stream.writeInt(number);
		
		stream.writeInt(goldNum);
		
		stream.writeBoolean(isComplete);
		
		stream.endWriteObj(_sizeLimit);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		number=stream.readInt();
		
		goldNum=stream.readInt();
		
		isComplete=stream.readBoolean();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(number);
		
		stream.writeInt(goldNum);
		
		stream.writeBoolean(isComplete);
	}
	
	/// <summary>
	/// 数据影浅拷贝(接口幂等)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Input that is not a BingoGridData is ignored.
		if(!(data is BingoGridData))
			return;
		
		BingoGridData mData=(BingoGridData)data;
		
		number=mData.number;
		goldNum=mData.goldNum;
		isComplete=mData.isComplete;
	}
	
	/// <summary>
	/// 数据复制(接口幂等)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BingoGridData))
			return;
		
		BingoGridData mData=(BingoGridData)data;
		
		// With only value fields, this full copy matches toShadowCopy, and no state is shared
		// afterward.
		number=mData.number;
		goldNum=mData.goldNum;
		isComplete=mData.isComplete;
	}
	
	/// <summary>
	/// 数据相等判定
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so a different BaseData type raises InvalidCastException;
		// equality needs all three fields to match.
		BingoGridData mData=(BingoGridData)data;
		
		if(number!=mData.number)
			return false;
		
		if(goldNum!=mData.goldNum)
			return false;
		
		if(isComplete!=mData.isComplete)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints each field as an indented name:value line; for example, number 7 gives number:7,
		// and isComplete appears as True or False.
		writer.writeTabs();
		writer.sb.Append("number");
		writer.sb.Append(':');
		writer.sb.Append(number);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("goldNum");
		writer.sb.Append(':');
		writer.sb.Append(goldNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isComplete");
		writer.sb.Append(':');
		writer.sb.Append(isComplete);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
	}
	
	/// <summary>
	/// 释放
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Restores the C# defaults a new instance starts with, so a reused instance carries
		// nothing from its previous use.
		number=0;
		goldNum=0;
		isComplete=false;
	}
}
