/*
 * Carries no fields: reading only opens and closes an empty object body, and execute asks the
 * building handler to clear the harvest cooldown.
 */
using ShineEngine;

/// <summary>
/// 清除收获CD(desc:橱窗|槽位信息|可点击制造区块)
/// </summary>
public class ClearHarvestCDResponse:HGameResponse
{
	public const int dataID=15456;

	public ClearHarvestCDResponse()
	{
		_dataID=15456;
	}

	public override string getDataClassName()
	{
		return "ClearHarvestCDResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		stream.endReadObj(_off1);
	}

	protected override void execute()
	{
		hme.building.clearHarvestCD();
	}
}
