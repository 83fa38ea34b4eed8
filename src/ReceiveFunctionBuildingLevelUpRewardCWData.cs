/*
 * Adds one int field, id, to ClientOfflineWorkData and extends each inherited hook so that the
 * base part is handled first and id after it. In both byte forms the base data comes before id.
 * The full form wraps id in its own object frame, opened after the base read or write has
 * returned, so readers must consume the base part before that frame.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取功能建筑升级奖励(cw21)
/// </summary>
public class ReceiveFunctionBuildingLevelUpRewardCWData:ClientOfflineWorkData
{
	/// <summary>数据类型ID</summary>
	public const int dataID=6331;

	/// <summary>建筑类型</summary>
	public int id;

	public ReceiveFunctionBuildingLevelUpRewardCWData()
	{
		_dataID=dataID;
	}

	public override String getDataClassName()
	{
		return "ReceiveFunctionBuildingLevelUpRewardCWData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The base fields must be read before this frame opens, mirroring toWriteBytesFull.
		base.toReadBytesFull(stream);
		int _bytesLen=stream.startReadObj();
		id=stream.readInt();
		stream.endReadObj(_bytesLen);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _bytesIndex=stream.startWriteObj();
		stream.writeInt(id);
		stream.endWriteObj(_bytesIndex);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		id=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(id);
	}

	protected override void toShadowCopy(BaseData data)
	{
		// The base copy runs before the type check. A source of another type still goes through
		// base.toShadowCopy, and only id is skipped.
		base.toShadowCopy(data);

		if(!(data is ReceiveFunctionBuildingLevelUpRewardCWData))
			return;

		ReceiveFunctionBuildingLevelUpRewardCWData mData=(ReceiveFunctionBuildingLevelUpRewardCWData)data;
		id=mData.id;
	}

	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ReceiveFunctionBuildingLevelUpRewardCWData))
			return;

		ReceiveFunctionBuildingLevelUpRewardCWData mData=(ReceiveFunctionBuildingLevelUpRewardCWData)data;
		id=mData.id;
	}

	protected override Boolean toDataEquals(BaseData data)
	{
		// Returns false as soon as the base part differs, so id is compared only when the base
		// matches. The cast after it is unchecked and requires this type.
		if(!base.toDataEquals(data))
			return false;

		ReceiveFunctionBuildingLevelUpRewardCWData mData=(ReceiveFunctionBuildingLevelUpRewardCWData)data;
		if(id!=mData.id)
			return false;
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
	}

	public override void initDefault()
	{
		base.initDefault();
	}

	protected override void toRelease(DataPool pool)
	{
		// Base release runs first, then id is zeroed.
		base.toRelease(pool);
		id=0;
	}

}
