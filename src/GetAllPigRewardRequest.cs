/*
 * Defines a request with no fields of its own. create only fetches the instance for dataID from
 * BytesControl. No toWriteDataString override exists, so only the base class's text is produced.
 */
using ShineEngine;

public class GetAllPigRewardRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=16042;
	
	public GetAllPigRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GetAllPigRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// The block is opened and closed with nothing between, keeping the same layout as requests
		// that do carry fields.
		int _off1=stream.startWriteObj();
		
		stream.endWriteObj(_off1);
	}
	
	/** 创建 */
	public static GetAllPigRewardRequest create()
	{
		GetAllPigRewardRequest re=(GetAllPigRewardRequest)BytesControl.createRequest(dataID);
		return re;
	}
}
