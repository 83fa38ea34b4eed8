/*
 * Carries free text typed by a player, on top of the sender's social data from
 * CommunityMessagePLayerData. Every hook defers to the parent first, so msg is always the last
 * value read or written. The full form wraps msg in its own object frame after the parent frames.
 * Both copy methods share the msg string, which strings being immutable makes equivalent to a
 * copy.
 */
using ShineEngine;

/// <summary>
/// 玩家输入的聊天消息(数据ID 5618, HCommunityChatUILogic按它判断)
/// </summary>
public class CommunityMessagePlayerMsgData:CommunityMessagePLayerData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public new const int dataID=5618;
	
	/// <summary>
	/// 消息文本
	/// </summary>
	public string msg;
	
	public CommunityMessagePlayerMsgData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityMessagePlayerMsgData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off=stream.startReadObj();
		
		// This read must stay after base.toReadBytesFull to match the write order. Reading msg
		// first would make the parent fields read the wrong bytes.
		msg=stream.readUTF();
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off=stream.startWriteObj();
		
		stream.writeUTF(msg);
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		msg=stream.readUTF();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeUTF(msg);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is CommunityMessagePlayerMsgData))
			return;
		
		CommunityMessagePlayerMsgData mData=(CommunityMessagePlayerMsgData)data;
		
		msg=mData.msg;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is CommunityMessagePlayerMsgData))
			return;
		
		CommunityMessagePlayerMsgData mData=(CommunityMessagePlayerMsgData)data;
		
		msg=mData.msg;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		CommunityMessagePlayerMsgData mData=(CommunityMessagePlayerMsgData)data;
		
		if(msg!=mData.msg)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("msg");
		writer.sb.Append(':');
		// A null msg appends nothing, so a debug dump shows "msg:" with no text after it.
		writer.sb.Append(msg);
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
		
		msg=null;
	}
}
