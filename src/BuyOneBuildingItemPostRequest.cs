/*
 * Carries a functionID and a buildingItemID in one request. The static create fills both after
 * obtaining the object from BytesControl by dataID. The byte writer, the text writer and the
 * release step all handle the two fields in that same order.
 */
using ShineEngine;

public class BuyOneBuildingItemPostRequest:HGameRequest
{
	/** 数据类型ID */
	public const int dataID=15838;
	
	public int functionID;
	
	public int buildingItemID;
	
	public BuyOneBuildingItemPostRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "BuyOneBuildingItemPostRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		// Both ints sit inside one object block after the base data, functionID first. For
		// example, create(2,7) writes 2 then 7.
		int _off1=stream.startWriteObj();
		stream.writeInt(functionID);
		stream.writeInt(buildingItemID);
		stream.endWriteObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Each field becomes one tab-indented "name:value" line, so create(2,7) adds
		// "functionID:2" and "buildingItemID:7".
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("buildingItemID");
		writer.sb.Append(':');
		writer.sb.Append(buildingItemID);
		writer.writeEnter();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		buildingItemID=0;
	}
	
	/** 创建 */
	public static BuyOneBuildingItemPostRequest create(int functionID,int buildingItemID)
	{
		// The cast depends on createRequest mapping dataID to this class; create itself applies no
		// checks to its arguments.
		BuyOneBuildingItemPostRequest re=(BuyOneBuildingItemPostRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		re.buildingItemID=buildingItemID;
		return re;
	}
}
