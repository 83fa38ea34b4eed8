/*
 * Request for one community activity's data, identified by the int functionID. create sets the id,
 * and toWriteBytesFull writes it as the only int in an object frame. toWriteDataString prints it
 * as functionID:value, and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 请求社区活动数据
/// </summary>
public class GetCommunityActivityDataRequest:HGameRequest
{
	public const int dataID=16029;

	/** 社区活动ID */
	public int functionID;

	public GetCommunityActivityDataRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetCommunityActivityDataRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.writeInt(functionID);/** 社区活动ID */
		
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Zero is the cleared value, so a released request shows functionID:0 in the text dump.
		functionID=0;
	}
		
	/** 构造 */
	public static GetCommunityActivityDataRequest create(int functionID)
	{
		// The instance comes from BytesControl by dataID and is cast to this class before
		// functionID is set.
		GetCommunityActivityDataRequest re=(GetCommunityActivityDataRequest)BytesControl.createRequest(dataID);

		re.functionID=functionID;
		
		return re;
	}
}
