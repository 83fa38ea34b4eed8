/*
 * Wraps one function id in message 15948. create gets the instance from BytesControl and sets
 * functionID, and the byte writer emits that int in an object frame after the base fields. The
 * dump prints it, and toRelease sets it back to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 领取建设达成奖励(1点网络)
/// </summary>
public class ReceiveBuildItemPreSaleRewardRequest:HGameRequest
{
	public const int dataID=15948;

	/// <summary> 功能ID </summary>
	public int functionID;

	public ReceiveBuildItemPreSaleRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "ReceiveBuildItemPreSaleRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(functionID);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("functionID");writer.sb.Append(':');writer.sb.Append(functionID);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
	}

	public static ReceiveBuildItemPreSaleRewardRequest create(int functionID)
	{
		// The instance comes from BytesControl.createRequest rather than from new, so the cast
		// depends on id 15948 producing this class.
		ReceiveBuildItemPreSaleRewardRequest re=(ReceiveBuildItemPreSaleRewardRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		return re;
	}
}
