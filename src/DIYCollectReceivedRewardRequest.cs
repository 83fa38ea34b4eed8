/*
 * Builds and serializes a reward-claim request that holds one funcId. create fills it on the
 * instance obtained for id 16039, toWriteBytesFull writes that single int inside an object frame,
 * and toRelease sets it back to 0.
 */
using ShineEngine;

/// <summary>
/// 领取组合奖励(16039)
/// </summary>
public class DIYCollectReceivedRewardRequest:HGameRequest
{
	public const int dataID=16039;

	/// <summary>
	/// 功能开启ID
	/// </summary>
	public int funcId;

	public DIYCollectReceivedRewardRequest()
	{
		_dataID=16039;
	}

	/// <summary>
	/// Only the base copy runs here, because the sole field is an int with no nested object to
	/// clone.
	/// </summary>
	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DIYCollectReceivedRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.writeInt(funcId);//funcId

		stream.endWriteObj(_ref);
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

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DIYCollectReceivedRewardRequest create(int funcId)
	{ 
		DIYCollectReceivedRewardRequest re=(DIYCollectReceivedRewardRequest)BytesControl.createRequest(16039);
		re.funcId=funcId;
		return re;
	}
}
