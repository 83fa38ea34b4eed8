/*
 * Request that carries a single int, num. create sets it on an instance obtained for dataID. It is
 * written as the only int in the object frame and shown as num:value in the text dump, and
 * toRelease resets it to 0.
 */
using ShineEngine;

public class GetRateRewardRequest:HGameRequest
{
	public const int dataID=15848;

	public int num;

	public GetRateRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetRateRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _pos=stream.startWriteObj();
		
		stream.writeInt(num);
		
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		num=0;
	}
		
	/** 构造 */
	public static GetRateRewardRequest create(int num)
	{
		// BytesControl supplies the instance by dataID, and the cast assumes that id maps to this
		// class.
		GetRateRewardRequest re=(GetRateRewardRequest)BytesControl.createRequest(dataID);

		re.num=num;
		
		return re;
	}
}
