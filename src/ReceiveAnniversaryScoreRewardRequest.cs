/*
 * Builds the client request that claims one anniversary score reward, identified by function id
 * and index. create assigns both ints, toWriteBytesFull writes functionID then index,
 * toWriteDataString prints them in the same order, and toRelease zeroes both.
 */
using ShineEngine;

/// <summary>
/// 领取周年庆积分奖励请求(ExecuteActivityRequest)
/// </summary>
public class ReceiveAnniversaryScoreRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15990;

	/** 活动id */
	public int functionID;
	/** index(1-3) */
	public int index;

	public ReceiveAnniversaryScoreRewardRequest()
	{
		_dataID=15990;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ReceiveAnniversaryScoreRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		stream.writeInt(functionID);

		// index follows functionID on the wire; for example, create(12,3) sends 12 and then 3.
		// create does not check the documented range of index before sending.
		stream.writeInt(index);

		stream.endWriteObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionID=0;
		// After release, index is 0, which lies outside the range given on the field, so a reused
		// instance must have index assigned again.
		index=0;
	}

	/** 设置数据 */
	public static ReceiveAnniversaryScoreRewardRequest create(int functionID,int index)
	{
		ReceiveAnniversaryScoreRewardRequest re=(ReceiveAnniversaryScoreRewardRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		re.index=index;
		return re;
	}
}
