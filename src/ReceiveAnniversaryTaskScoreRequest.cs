/*
 * Builds the client request that claims anniversary task score for one id. create stores the id,
 * toWriteBytesFull writes it as a single int, toWriteDataString prints id:value, and toRelease
 * zeroes it.
 */
using ShineEngine;

/// <summary>
/// 领取周年庆积分奖励 
/// </summary>
public class ReceiveAnniversaryTaskScoreRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15994;

	/** id */
	public int id;

	public ReceiveAnniversaryTaskScoreRequest()
	{
		_dataID=15994;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ReceiveAnniversaryTaskScoreRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		// id is the only value in this layer's object block.
		stream.writeInt(id);

		stream.endWriteObj(_off1);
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

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		id=0;
	}

	/** 设置数据 */
	public static ReceiveAnniversaryTaskScoreRequest create(int id)
	{
		// The cast requires createRequest to return this class for this dataID.
		ReceiveAnniversaryTaskScoreRequest re=(ReceiveAnniversaryTaskScoreRequest)BytesControl.createRequest(dataID);
		re.id=id;
		return re;
	}
}
