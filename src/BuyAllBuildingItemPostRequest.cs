/*
 * Builds a request that carries one functionID. create asks BytesControl for the instance
 * registered under dataID and sets the field. toWriteBytesFull serializes it, toWriteDataString
 * renders it as text, and toRelease clears it again.
 */
using ShineEngine;

public class BuyAllBuildingItemPostRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=15831;
	
	public int functionID;
	
	public BuyAllBuildingItemPostRequest()
	{
		// Tags the instance with this type's data ID, the same constant create hands to
		// BytesControl.createRequest.
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "BuyAllBuildingItemPostRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// functionID is written inside an object block opened after the base class's bytes, so the
		// base data always comes first.
		int _off1=stream.startWriteObj();
		stream.writeInt(functionID);
		stream.endWriteObj(_off1);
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
		// Zeroed after the base release so the instance looks like a newly constructed one.
		functionID=0;
	}
	
	/** 创建 */
	public static BuyAllBuildingItemPostRequest create(int functionID)
	{
		BuyAllBuildingItemPostRequest re=(BuyAllBuildingItemPostRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		return re;
	}
}
