/*
 * Request that claims a reward by rewardIndex within the function funcId, both ints. create fills
 * them, the bytes carry rewardIndex and then funcId, the text dump follows the same order, and
 * toRelease zeroes both.
 */
using ShineEngine;

public class GetGolfLoopRewardRequest:HGameRequest
{
	public const int dataID=15957;

	/** 奖励编号 */
	public int rewardIndex;
	/** 功能 */
	public int funcId;

	public GetGolfLoopRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetGolfLoopRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.writeInt(rewardIndex);/** 奖励编号 */
		// Both values go through writeInt, so only their order tells them apart on the reading
		// side.
		stream.writeInt(funcId);/** 功能 */
		
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("rewardIndex");
		writer.sb.Append(':');
		writer.sb.Append(rewardIndex);
		
		writer.writeEnter();
	
		writer.writeTabs();
		
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		rewardIndex=0;
		funcId=0;
	}
		
	/** 构造 */
	public static GetGolfLoopRewardRequest create(int rewardIndex,int funcId)
	{
		GetGolfLoopRewardRequest re=(GetGolfLoopRewardRequest)BytesControl.createRequest(dataID);

		// The arguments are stored unchecked, so negative or out-of-range values reach the stream
		// as given.
		re.rewardIndex=rewardIndex;
		re.funcId=funcId;
		
		return re;
	}
}
