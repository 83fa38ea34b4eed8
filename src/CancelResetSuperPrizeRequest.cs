/*
 * Builds an outgoing request to cancel resetting a super prize pool for one function group. create
 * takes a pooled request from BytesControl and sets functionId. functionId is the single int
 * written in the message body and is reset to 0 on release.
 */
using ShineEngine;

/// <summary>
/// 取消重置超级奖池奖励
/// </summary>
public class CancelResetSuperPrizeRequest:HGameRequest
{
	/** 数据ID */
	public const int dataID=15985;

	/** 功能组ID */
	public int functionId;

	public CancelResetSuperPrizeRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "CancelResetSuperPrizeRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int pos=stream.startWriteObj();
		// The body is one int between startWriteObj and endWriteObj, written after the base
		// fields.
		stream.writeInt(functionId);
		stream.endWriteObj(pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionId=0;
	}

	public static CancelResetSuperPrizeRequest create(int functionId)
	{
		CancelResetSuperPrizeRequest re=(CancelResetSuperPrizeRequest)BytesControl.createRequest(dataID);
		re.functionId = functionId;
		return re;
	}
}
