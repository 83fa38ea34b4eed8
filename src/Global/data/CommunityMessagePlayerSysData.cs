/*
 * Holds a player message that points to a preset entry by sysMsgID instead of carrying text, on
 * top of the sender data from CommunityMessagePLayerData. The id is a single int written after all
 * parent fields. The full form frames it separately and the simple form appends it directly.
 * Copying and equality treat it as a plain value.
 */
using ShineEngine;

/// <summary>
/// 玩家发的预设消息(数据ID 5619, HCommunityChatUILogic按它判断)
/// </summary>
public class CommunityMessagePlayerSysData:CommunityMessagePLayerData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public new const int dataID=5619;
	
	/// <summary>
	/// 预设消息id(GCommunityMessageConfig)
	/// </summary>
	public int sysMsgID;
	
	public CommunityMessagePlayerSysData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityMessagePlayerSysData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off=stream.startReadObj();
		
		// Read after base.toReadBytesFull has consumed both parent frames, so this frame starts
		// where the parent's frame ended.
		sysMsgID=stream.readInt();
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off=stream.startWriteObj();
		
		stream.writeInt(sysMsgID);
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		sysMsgID=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(sysMsgID);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is CommunityMessagePlayerSysData))
			return;
		
		CommunityMessagePlayerSysData mData=(CommunityMessagePlayerSysData)data;
		
		sysMsgID=mData.sysMsgID;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is CommunityMessagePlayerSysData))
			return;
		
		CommunityMessagePlayerSysData mData=(CommunityMessagePlayerSysData)data;
		
		sysMsgID=mData.sysMsgID;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		CommunityMessagePlayerSysData mData=(CommunityMessagePlayerSysData)data;
		
		// A message with the same sender, type and time but a different preset id counts as a
		// different message.
		if(sysMsgID!=mData.sysMsgID)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("sysMsgID");
		writer.sb.Append(':');
		writer.sb.Append(sysMsgID);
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
		
		// Reset to zero on release, the same value a new object holds before its fields are set.
		sysMsgID=0;
	}
}
