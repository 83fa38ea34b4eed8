/// <summary>
/// Holds compile-time version numbers and checksums that HConfigControl returns as its data and
/// config versions.
/// </summary>
public class HCodeCheckRecord
{
	public const string configMD5="b2feac2503c22fc8475eb0b9b57d0207";
	public const string dbDataMD5="682d81627664065a356c019106f077de";
	public const int dbDataVersion=2346235;
	public const string msgDataMD5="8f4d6fe3d495232bceb3ff14bdcfa621";
	public const int msgDataVersion=19362332;
	public const int configVersion=55601167;
}
