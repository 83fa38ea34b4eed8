/*
 * Extends FriendData with the isPlatformFriend flag and adds it to each serialization, copy,
 * equality, text dump and release hook, always after the base class has handled its own fields. In
 * the full format the flag sits in its own object block after the base block. In the simple format
 * it is a bare boolean after the base fields.
 */
using ShineEngine;

public class HFriendData:FriendData
{
	/** 数据ID */
	public const int dataID=6129;
	
	/** 是否平台好友 */
	public bool isPlatformFriend;
	
	public HFriendData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "HFriendData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		isPlatformFriend=stream.readBoolean();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1=stream.startWriteObj();
		
		stream.writeBoolean(isPlatformFriend);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		isPlatformFriend=stream.readBoolean();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeBoolean(isPlatformFriend);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		// A source of another type copies only the base fields and leaves the flag unchanged.
		if(!(data is HFriendData))
			return;
		
		HFriendData mData=(HFriendData)data;
		
		isPlatformFriend=mData.isPlatformFriend;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is HFriendData))
			return;
		
		HFriendData mData=(HFriendData)data;
		
		isPlatformFriend=mData.isPlatformFriend;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		// Cast without a type check: once the base comparison passes, data must be an HFriendData.
		HFriendData mData=(HFriendData)data;
		
		if(isPlatformFriend!=mData.isPlatformFriend)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("isPlatformFriend");
		writer.sb.Append(':');
		writer.sb.Append(isPlatformFriend);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		base.initDefault();
	}
	
	/** 回收 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Cleared so that a reused instance starts as not a platform friend.
		isPlatformFriend=false;
	}
}
