/*
 * Holds a single int, subRankId, and implements the BaseData hooks for it: bracketed and bare
 * stream read and write, copy, equality, text output and release. With one value field, each hook
 * reduces to reading, writing, copying, comparing or printing that int.
 */
using ShineEngine;

/// <summary>
/// 优胜联赛-跨服玩家其他服务器排名,每日刷新(自动复制ProtoGen工具的代码)
/// </summary>
public class PvpMultipleRankData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6390;
	
	/// <summary>
	/// 子排名ID,如果是0代表未参与过其他服排名
	/// </summary>
	public int subRankId;
	
	public PvpMultipleRankData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{ return "PvpMultipleRankData"; }

	///(读出ByteStream) 完整版
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full read wraps the int in startReadObj and endReadObj, passing the returned offset
		// back; toReadBytesSimple reads it bare.
		int _off_=stream.startReadObj();
		subRankId=stream.readInt();
		stream.endReadObj(_off_);
	}
	
	///(写到ByteStream) 完整版
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		stream.writeInt(subRankId);
		stream.endWriteObj(_off_);
	}
	
	///<summary>
	///读取字节流(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		subRankId=stream.readInt();
	}
	
	///<summary>
	///写入字节流(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(subRankId);
	}
	
	///<summary>
	///复制(潜拷贝)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored, and subRankId is left as it was.
		if(!(data is PvpMultipleRankData))
			return;
		
		PvpMultipleRankData dataT=(PvpMultipleRankData)data;
		
		subRankId=dataT.subRankId;
	}
	
	///<summary>
	///复制(深拷贝)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PvpMultipleRankData))
			return;
		
		PvpMultipleRankData dataT=(PvpMultipleRankData)data;
		
		subRankId=dataT.subRankId;
	}
	
	///<summary>
	///是否数据相等
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so callers must pass a PvpMultipleRankData.
		PvpMultipleRankData mdata=(PvpMultipleRankData)data;
		
		if(subRankId!=mdata.subRankId)
			return false;
		return true;
	}
	
	///<summary>
	///转换成字符串
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("subRankId");
		writer.sb.Append(':');
		writer.sb.Append(subRankId);
		writer.writeEnter();
	}
	
	///(重置默认值)
	public override void initDefault()
	{
	}
	
	///<summary>
	///清空回池
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		// Release returns subRankId to 0, the value the field's comment assigns to no other-server
		// ranking.
		subRankId=0;
	}
}
