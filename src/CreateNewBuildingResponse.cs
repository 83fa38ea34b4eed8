/*
 * Decodes the id of a newly created building, passes it to the building handler's
 * onCreateNewBuilding on execute, shows it as a 'buildingID:value' debug line, and resets it to 0
 * on release.
 */
using ShineEngine;

/// <summary>
/// 创建新建筑信息(desc:中立市|功能模块：建筑界面)
/// </summary>
public class CreateNewBuildingResponse:HGameResponse
{
	public const int dataID=15331;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int buildingID;

	public CreateNewBuildingResponse()
	{
		_dataID=15331;
	}

	public override string getDataClassName()
	{
		return "CreateNewBuildingResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// buildingID is the whole object body. A 0 here cannot be told apart from the value
		// toRelease leaves behind.
		buildingID=stream.readInt();
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("buildingID");
		writer.sb.Append(':');
		writer.sb.Append(buildingID);
		writer.writeEnter();
	}

	protected override void execute()
	{
		hme.building.onCreateNewBuilding(buildingID);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.buildingID=0;
	}
}
