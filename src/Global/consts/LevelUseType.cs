/// <summary>
/// Map level use types (GMapLevelConfig.useType). The code shows no numbers: they are numbered from a
/// range that no use type the code shows (1, 15, 18, 20) is in.
/// </summary>
public class LevelUseType
{
	public const int newPlayer=503101;
	
	public const int practice=503102;
}
