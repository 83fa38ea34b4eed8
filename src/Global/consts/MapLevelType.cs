/// <summary>
/// Map level use types (GMapLevelConfig.useType). The code shows no number: it is numbered from a range
/// that no use type the code shows (1, 15, 18, 20) is in.
/// </summary>
public class MapLevelType
{
	public const int DICE_APARTMENT=503001;
}
