/// <summary>
/// Loading screen styles (HLoadSceneUI.showLoad): the curtain is the random cloud curtain, 2.
/// </summary>
public class LoadType
{
	public const int Curtain=2;
}
