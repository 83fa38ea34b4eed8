/// <summary>
/// Loading screen styles (HLoadSceneUI.showLoad): entering a map uses the random cloud curtain, 2.
/// </summary>
public class MapEnterType
{
	public const int EnterMap=2;
}
