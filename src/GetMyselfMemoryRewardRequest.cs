/*
 * Builds the request with data ID 15953 that carries a single int id. create draws an instance
 * from BytesControl.createRequest and sets id, and toWriteBytesFull appends id after the base
 * fields. toWriteDataString prints it as an id:value line, and toRelease zeroes it.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class GetMyselfMemoryRewardRequest:HGameRequest
{
	public const int dataID=15953;
	
	public int id;
	
	public GetMyselfMemoryRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "GetMyselfMemoryRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// startWriteObj returns a position that endWriteObj takes back, which frames the id
		// written between the two calls.
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.id);

		stream.endWriteObj(_sizePos_);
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
		//int
		this.id=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static GetMyselfMemoryRewardRequest create(int id)
	{
		GetMyselfMemoryRewardRequest re=(GetMyselfMemoryRewardRequest)BytesControl.createRequest(dataID);
		re.id=id;
		return re;
	}
}
