/*
 * Decodes a single boolean result for a building unlock, passes it to the building handler's
 * OnUnlockBuilding on execute, prints it as a 'result:True' or 'result:False' debug line, and
 * resets it to false on release.
 */
using ShineEngine;

/// <summary>
/// 解锁建筑界面(desc:中立市|功能模块：建筑界面)
/// </summary>
public class ReUnlockBuildingResponse:HGameResponse
{
	public const int dataID=15472;

	public bool result;

	public ReUnlockBuildingResponse()
	{
		_dataID=15472;
	}

	public override string getDataClassName()
	{
		return "ReUnlockBuildingResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		// The flag is the only value in the object body.
		result=stream.readBoolean();
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("result");
		writer.sb.Append(':');
		writer.sb.Append(result);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.result=false;
	}

	protected override void execute()
	{
		hme.building.OnUnlockBuilding(result);
	}
}
