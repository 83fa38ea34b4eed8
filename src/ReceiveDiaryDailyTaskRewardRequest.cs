/*
 * Builds the request with data ID 15868, which carries one int id. create fills it on an instance
 * from BytesControl.createRequest, and toWriteBytesFull frames it after the base fields.
 * toWriteDataString prints id:value, and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class ReceiveDiaryDailyTaskRewardRequest:HGameRequest
{
	public const int dataID=15868;
	
	public int id;
	
	public ReceiveDiaryDailyTaskRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "ReceiveDiaryDailyTaskRewardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The frame opened here wraps only the id int. It is closed by passing the same position
		// to endWriteObj.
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
	public static ReceiveDiaryDailyTaskRewardRequest create(int id)
	{
		ReceiveDiaryDailyTaskRewardRequest re=(ReceiveDiaryDailyTaskRewardRequest)BytesControl.createRequest(dataID);
		re.id=id;
		return re;
	}
}
