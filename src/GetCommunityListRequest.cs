/*
 * Request for the community list that carries one flag, useFilter, sent as a boolean. create sets
 * the flag, the byte and text writers emit it, and toRelease returns it to false.
 */
using ShineEngine;

/// <summary>
/// 获取社区列表
/// </summary>
public class GetCommunityListRequest:HGameRequest
{
	/** 是否用筛选器 */
	public bool useFilter;
	public const int dataID=16008;

	public GetCommunityListRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetCommunityListRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		// The flag is the whole body. False is both the default value and the value left after
		// release.
		stream.writeBoolean(useFilter);/** 是否用筛选器 */
		
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("useFilter");
		writer.sb.Append(':');
		writer.sb.Append(useFilter);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		useFilter=false;
	}
		
	/** 构造 */
	public static GetCommunityListRequest create(bool useFilter)
	{
		// The instance is fetched by dataID and cast, then the flag is copied in.
		GetCommunityListRequest re=(GetCommunityListRequest)BytesControl.createRequest(dataID);

		re.useFilter=useFilter;
		
		return re;
	}
}
