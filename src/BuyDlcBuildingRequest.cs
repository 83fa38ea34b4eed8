/*
 * Builds the request with data id 15982, which carries one int, dlcId. create fills it on an
 * instance from BytesControl.createRequest. Serialization writes the int after the base content
 * inside an object frame, the text form prints "dlcId:value", and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 购买DIc建筑(15982)
/// </summary>
public class BuyDlcBuildingRequest:HGameRequest
{
	/** actID */
	public int dlcId;
	
	
	public BuyDlcBuildingRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "BuyDlcBuildingRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// The position from startWriteObj is handed to endWriteObj, which closes the frame around
		// this single int.
		stream.writeInt(dlcId);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("dlcId");
		writer.sb.Append(':');
		writer.sb.Append(dlcId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		dlcId=0;
	}
	
	public static BuyDlcBuildingRequest create(int dlcId)
	{
		BuyDlcBuildingRequest re=(BuyDlcBuildingRequest)BytesControl.createRequest(BuyDlcBuildingRequest.dataID);
		re.dlcId=dlcId;
		return re;
	}
	
	public const int dataID=15982;
}
