/*
 * Builds the request with data id 15924, which carries one int, lv. create sets it on an instance
 * from BytesControl.createRequest. toWriteBytesFull writes it after the base content inside an
 * object frame, toWriteDataString prints "lv:value", and toRelease zeroes it.
 */
using ShineEngine;

/// <summary>
/// 获得繁荣等级奖励(15924)
/// </summary>
public class GetProsperityLvRewardRequest:HGameRequest
{
	/** 等级 */
	public int lv;
	
	
	public GetProsperityLvRewardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetProsperityLvRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// lv is the sole value inside this frame, framed by the startWriteObj and endWriteObj
		// pair.
		stream.writeInt(lv);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("lv");
		writer.sb.Append(':');
		writer.sb.Append(lv);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		lv=0;
	}
	
	public static GetProsperityLvRewardRequest create(int lv)
	{
		// The cast holds only when id 15924 maps to this class.
		GetProsperityLvRewardRequest re=(GetProsperityLvRewardRequest)BytesControl.createRequest(GetProsperityLvRewardRequest.dataID);
		re.lv=lv;
		return re;
	}
	
	public const int dataID=15924;
}
