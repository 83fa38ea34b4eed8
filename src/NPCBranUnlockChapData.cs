/*
 * Extends ClientOfflineWorkData with an npc id and a chapter id. Reading, writing, copying,
 * comparing, printing and releasing each call the base class first and then process these two ints
 * in a fixed order.
 */
using ShineEngine;

/// <summary>
/// npc解锁章节(client_work_unlockChap)
/// </summary>
public class NpcBranUnlockChapData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6264;

	/// <summary>
	/// 领取奖励npcid
	/// </summary>
	public int npcId=0;
	/// <summary>
	/// 章节id(npc_chapter)
	/// </summary>
	public int chapterId=0;

	/// <summary>
	/// Puts the class constant 6264 into _dataID, so the instance identifies as this data type.
	/// </summary>
	public NpcBranUnlockChapData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "NpcBranUnlockChapData";
	}

	/// <summary>
	/// After the base fields, npcId then chapterId are read between startReadObj and endReadObj.
	/// That matches the wrapped layout that toWriteBytesFull produces.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _off_=stream.startReadObj();
		
		npcId=stream.readInt();
		
		chapterId=stream.readInt();
		
		stream.endReadObj(_off_);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		stream.writeInt(npcId);
		
		stream.writeInt(chapterId);
		
		stream.endWriteObj(_off_);
	}

	/// <summary>
	/// This is the unwrapped layout, with no start or end object marks. Data written by
	/// toWriteBytesSimple must be read here, not by the full reader.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		npcId=stream.readInt();
		
		chapterId=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(npcId);
		
		stream.writeInt(chapterId);
	}

	/// <summary>
	/// Both fields are ints, so shadow copy and full copy give the same result. A non-matching
	/// source type only gets the base copy.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		if(!(data is NpcBranUnlockChapData))
			return;
		
		NpcBranUnlockChapData mData=(NpcBranUnlockChapData)data;
		
		npcId=mData.npcId;
		chapterId=mData.chapterId;
	}

	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if(!(data is NpcBranUnlockChapData))
			return;
		
		NpcBranUnlockChapData mData=(NpcBranUnlockChapData)data;
		
		npcId=mData.npcId;
		chapterId=mData.chapterId;
	}

	/// <summary>
	/// The argument is cast directly, so it must already be this type. Any differing id returns
	/// false after the base check passes.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		NpcBranUnlockChapData mData=(NpcBranUnlockChapData)data;
		if(npcId!=mData.npcId)
			return false;
		
		if(chapterId!=mData.chapterId)
			return false;
		
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("npcId");
		writer.sb.Append(':');
		writer.sb.Append(npcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("chapterId");
		writer.sb.Append(':');
		writer.sb.Append(chapterId);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
	}

	/// <summary>
	/// Clears both ids after the base release so a reused instance starts from zero.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		npcId=0;
		chapterId=0;
	}
}
