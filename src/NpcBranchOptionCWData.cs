/*
 * Carries one choice in an NPC branch story (an npcId, an optionId and an index) as client offline
 * work data. Each override first runs the base-class version, so base fields come before these
 * three in both byte formats, both copies, equality and the dump. The full format puts these three
 * in an object block of their own after the base's part.
 */
using ShineEngine;

/// <summary>
/// 角色剧情选项请求数据(createClass:ClientOfflineWorkData)
/// </summary>
public class NpcBranchOptionCWData:ClientOfflineWorkData
{
	public const int dataID=6259;

	/** 角色ID */
	public int npcId;

	/** 选择项 */
	public int optionId;

	public int index;

	public NpcBranchOptionCWData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "NpcBranchOptionCWData";
	}

	/// <summary>
	/// The base's full read runs before this block is opened, so the writer must also write the
	/// base first.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		npcId=stream.readInt();

		optionId=stream.readInt();

		index=stream.readInt();

		stream.endReadObj(_off1);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		stream.writeInt(this.npcId);

		stream.writeInt(this.optionId);

		stream.writeInt(this.index);

		stream.endWriteObj(_off1);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		npcId=stream.readInt();

		optionId=stream.readInt();

		index=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(this.npcId);

		stream.writeInt(this.optionId);

		stream.writeInt(this.index);
	}

	/// <summary>
	/// The base copy runs before the type check, so an argument of another type still has its base
	/// part copied while these three fields stay unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is NpcBranchOptionCWData))
		{
			return;
		}

		NpcBranchOptionCWData mData=(NpcBranchOptionCWData)data;

		this.npcId=mData.npcId;

		this.optionId=mData.optionId;

		this.index=mData.index;
	}

	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is NpcBranchOptionCWData))
		{
			return;
		}

		NpcBranchOptionCWData mData=(NpcBranchOptionCWData)data;

		this.npcId=mData.npcId;

		this.optionId=mData.optionId;

		this.index=mData.index;
	}

	/// <summary>
	/// After the base comparison passes, the argument is cast without its own type check.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		NpcBranchOptionCWData mData=(NpcBranchOptionCWData)data;

		if(this.npcId!=mData.npcId)
		{
			return false;
		}

		if(this.optionId!=mData.optionId)
		{
			return false;
		}

		if(this.index!=mData.index)
		{
			return false;
		}

		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("npcId");
		writer.sb.Append(':');
		writer.sb.Append(this.npcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("optionId");
		writer.sb.Append(':');
		writer.sb.Append(this.optionId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(this.index);
		writer.writeEnter();
	}

	public override void initDefault()
	{
		base.initDefault();
	}

	/// <summary>
	/// Zeroes the three fields after the base release, so a pooled object starts from zero.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		npcId=0;

		optionId=0;

		this.index=0;
	}
}
