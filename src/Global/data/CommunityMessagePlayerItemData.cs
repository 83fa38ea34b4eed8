/*
 * Extends the player message with a help count, so its payload is the base fields, then
 * roleSocial, then helpTimes. Each hook calls its parent first. In the full form each of the three
 * class levels sits in its own object frame, while the simple form appends helpTimes straight
 * after the parent fields.
 */
using ShineEngine;

/// <summary>
/// 玩家求助物品的社团消息(数据ID代码里看不到, 取未用的5617)
/// </summary>
public class CommunityMessagePlayerItemData:CommunityMessagePLayerData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public new const int dataID=5617;
	
	/// <summary>
	/// 已被帮助次数
	/// </summary>
	public int helpTimes;
	
	public CommunityMessagePlayerItemData()
	{
		// Runs after the two parent constructors, which set 5614 and then 5616, so the final
		// _dataID is 5617.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityMessagePlayerItemData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off=stream.startReadObj();
		
		helpTimes=stream.readInt();
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off=stream.startWriteObj();
		
		stream.writeInt(helpTimes);
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		helpTimes=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(helpTimes);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is CommunityMessagePlayerItemData))
			return;
		
		CommunityMessagePlayerItemData mData=(CommunityMessagePlayerItemData)data;
		
		helpTimes=mData.helpTimes;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		// If data is a player message of another kind, the parent fields are still copied,
		// including a cloned roleSocial, and helpTimes keeps its old value.
		if(!(data is CommunityMessagePlayerItemData))
			return;
		
		CommunityMessagePlayerItemData mData=(CommunityMessagePlayerItemData)data;
		
		helpTimes=mData.helpTimes;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		CommunityMessagePlayerItemData mData=(CommunityMessagePlayerItemData)data;
		
		if(helpTimes!=mData.helpTimes)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("helpTimes");
		writer.sb.Append(':');
		writer.sb.Append(helpTimes);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 设置数据初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		// Cleared after the parents have reset their fields, so a pooled object comes back with
		// zero helps.
		helpTimes=0;
	}
}
