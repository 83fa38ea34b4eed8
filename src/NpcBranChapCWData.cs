/*
 * Adds an npcId and a chapterId to the ClientOfflineWorkData record it extends. Every override
 * calls the base version first. Because of that, the base fields come before these two fields on
 * the wire, in the copies, in the equality check and in the text output. In the full form, the two
 * ints get their own object markers, opened after the base has written its part.
 */
using System;
using ShineEngine;

public class NpcBranChapCWData:ClientOfflineWorkData
{
	/** 数据ID */
	public const int dataID=6257;

	public int npcId;

	public int chapterId;

	public NpcBranChapCWData()
	{
		_dataID=dataID;
	}

	public override String getDataClassName()
	{
		return "NpcBranChapCWData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The base part must be read first because it was written first in toWriteBytesFull.
		base.toReadBytesFull(stream);

		// This class's own marker pair nests after the base data, so the base and this subclass
		// each bracket their own fields.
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

	protected override void toShadowCopy(BaseData data)
	{
		// The base fields are copied before the type check. A source of a different type still
		// updates the inherited part, and only npcId and chapterId are skipped.
		base.toShadowCopy(data);

		if(!(data is NpcBranChapCWData))
			return;

		NpcBranChapCWData dataT=(NpcBranChapCWData)data;

		npcId=dataT.npcId;

		chapterId=dataT.chapterId;
	}

	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is NpcBranChapCWData))
			return;

		NpcBranChapCWData dataT=(NpcBranChapCWData)data;

		npcId=dataT.npcId;

		chapterId=dataT.chapterId;
	}

	protected override Boolean toDataEquals(BaseData data)
	{
		// A mismatch in the base fields returns false before the cast and the two int comparisons.
		if(!base.toDataEquals(data))
			return false;

		NpcBranChapCWData dataT=(NpcBranChapCWData)data;

		if(npcId!=dataT.npcId)
		{
			return false;
		}

		if(chapterId!=dataT.chapterId)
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
		writer.sb.Append(npcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("chapterId");
		writer.sb.Append(':');
		writer.sb.Append(chapterId);
		writer.writeEnter();
	}

	public override void initDefault()
	{
		base.initDefault();
	}

	/// <summary>
	/// The base fields are reset by the base call, and this class then zeroes its own two ids.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		npcId=0;
		chapterId=0;
	}
}
