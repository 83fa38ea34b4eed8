/// <summary>
/// Supplies data, message and hotfix config versions from HCodeCheckRecord, and reloads text enums
/// after each config refresh.
/// </summary>
public class HConfigControl:GConfigControl
{
	public override int getDBDataVersion()
	{
		return HCodeCheckRecord.dbDataVersion;
	}
	
	public override int getMsgDataVersion()
	{
		return HCodeCheckRecord.msgDataVersion;
	}

	public override void refreshConfig()
	{
		base.refreshConfig();

		HTextEnum.readConfig();
	}

	protected override int getHotfixConfigVersion()
	{
		return HCodeCheckRecord.configVersion;
	}
}
