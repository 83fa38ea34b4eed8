/*
 * Extends ClientOfflineWorkData with an npc id and a favor id. Every serialize, copy, compare,
 * print and release step runs the base class first and then handles these two ints, so the
 * subclass fields always come after the base part.
 */
using ShineEngine;

/// <summary>
/// 领取npc某一个好感表索引全奖励(client_work_npcFavorReward)
/// </summary>
public class NpcBranFavorRewardCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6258;

	/// <summary>
	/// 领取奖励npcid
	/// </summary>
	public int npcId=0;
	/// <summary>
	/// 好感度id(npc_favor)
	/// </summary>
	public int favorId=0;

	/// <summary>
	/// Stamps the class constant 6258 into _dataID, so every instance carries this id.
	/// </summary>
	public NpcBranFavorRewardCWData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "NpcBranFavorRewardCWData";
	}

	/// <summary>
	/// The base reads its fields before startReadObj. Then npcId and favorId are read inside the
	/// object wrapper, and the offset is handed back to endReadObj. The order must match
	/// toWriteBytesFull exactly.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _off_=stream.startReadObj();
		
		npcId=stream.readInt();
		
		favorId=stream.readInt();
		
		stream.endReadObj(_off_);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		stream.writeInt(npcId);
		
		stream.writeInt(favorId);
		
		stream.endWriteObj(_off_);
	}

	/// <summary>
	/// The simple form has no object wrapper, so the two ints sit right after the base fields. Only
	/// the simple writer produces this layout.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		npcId=stream.readInt();
		
		favorId=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(npcId);
		
		stream.writeInt(favorId);
	}

	/// <summary>
	/// Shadow and full copy are the same here because both fields are plain ints. A source of
	/// another type leaves these fields as they were after the base copy.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		if(!(data is NpcBranFavorRewardCWData))
			return;
		
		NpcBranFavorRewardCWData mData=(NpcBranFavorRewardCWData)data;
		
		npcId=mData.npcId;
		favorId=mData.favorId;
	}

	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if(!(data is NpcBranFavorRewardCWData))
			return;
		
		NpcBranFavorRewardCWData mData=(NpcBranFavorRewardCWData)data;
		
		npcId=mData.npcId;
		favorId=mData.favorId;
	}

	/// <summary>
	/// Casts without a type check, so callers must pass an instance of this class. It is equal only
	/// when the base agrees and both ids match.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		NpcBranFavorRewardCWData mData=(NpcBranFavorRewardCWData)data;
		if(npcId!=mData.npcId)
			return false;
		
		if(favorId!=mData.favorId)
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
		writer.sb.Append("favorId");
		writer.sb.Append(':');
		writer.sb.Append(favorId);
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
	/// Zeroes both ids after the base release, so a pooled instance comes back with no stale ids.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		npcId=0;
		favorId=0;
	}
}
