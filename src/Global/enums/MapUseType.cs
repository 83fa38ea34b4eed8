/// <summary>
/// MapUseType constants (level config use types). The code shows no number for them: they take 241,
/// clear of every literal use type and of GameType.
/// </summary>
public class MapUseType
{
	public const int ByZXF=241;
}
