/*
 * Extends ClientOfflineWorkData with one int, funcId, and implements each BaseData hook by calling
 * the base version first and then handling funcId. In the byte streams the base fields therefore
 * come before funcId. In the full form, funcId sits in its own object block after the base data.
 */
using ShineEngine;

/// <summary>
/// 获取活动任务奖励
/// </summary>
public class ActivityTaskReceivedRewardCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6385;

	public int funcId;

	public ActivityTaskReceivedRewardCWData()
	{
		_dataID=dataID;
	}


	public override string getDataClassName()
	{
		return "ActivityTaskReceivedRewardCWData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len=stream.startReadObj();
		
		funcId=stream.readInt();

		stream.endReadObj(len);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int pos=stream.startWriteObj();
		
		stream.writeInt(funcId);

		stream.endWriteObj(pos);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		funcId=stream.readInt();

	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(funcId);

	}

	protected override void toShadowCopy(BaseData data)
	{
		// The base part is copied before the type check, so an argument of another type still gets
		// its base fields copied but leaves funcId unchanged.
		base.toShadowCopy(data);
		if(!(data is ActivityTaskReceivedRewardCWData))
			return;
		
		ActivityTaskReceivedRewardCWData mData=(ActivityTaskReceivedRewardCWData)data;

		funcId=mData.funcId;

	}

	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if(!(data is ActivityTaskReceivedRewardCWData))
			return;
		
		ActivityTaskReceivedRewardCWData mData=(ActivityTaskReceivedRewardCWData)data;

		funcId=mData.funcId;

	}

	protected override bool toDataEquals(BaseData data)
	{
		// A false from the base comparison ends the check before the cast, so funcId is compared
		// only when the base fields match.
		if(!base.toDataEquals(data))
			return false;
		
		ActivityTaskReceivedRewardCWData mData=(ActivityTaskReceivedRewardCWData)data;

		if(funcId!=mData.funcId)
			return false;

		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		base.initDefault();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;

	}
}
