/*
 * Builds the request with data id 15907, which carries two ints, dlcId and selectItemID. create
 * fills both on an instance from BytesControl.createRequest. toWriteBytesFull writes them in that
 * order inside an object frame after the base content, toWriteDataString prints each on its own
 * line, and toRelease zeroes them.
 */
using ShineEngine;

/// <summary>
/// 完成Dic建筑物任务请求(15907)
/// </summary>
public class CompleteDlcBuildingTaskRequest:HGameRequest
{
	/** dlc活动id */
	public int dlcId;
	
	/** 建筑选中的itemId */
	public int selectItemID;
	
	
	public CompleteDlcBuildingTaskRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "CompleteDlcBuildingTaskRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();
		// dlcId is written before selectItemID; since both are ints, their position in the stream
		// is what separates them.
		stream.writeInt(dlcId);
		stream.writeInt(selectItemID);
		stream.endWriteObj(_pos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		// Example: dlcId 3 and selectItemID 12 print as "dlcId:3" and "selectItemID:12".
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("dlcId");
		writer.sb.Append(':');
		writer.sb.Append(dlcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("selectItemID");
		writer.sb.Append(':');
		writer.sb.Append(selectItemID);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		dlcId=0;
		selectItemID=0;
	}
	
	public static CompleteDlcBuildingTaskRequest create(int dlcId,int selectItemID)
	{
		// The cast holds only when BytesControl returns this class for id 15907.
		CompleteDlcBuildingTaskRequest re=(CompleteDlcBuildingTaskRequest)BytesControl.createRequest(CompleteDlcBuildingTaskRequest.dataID);
		re.dlcId=dlcId;
		re.selectItemID=selectItemID;
		return re;
	}
	
	public const int dataID=15907;
}
