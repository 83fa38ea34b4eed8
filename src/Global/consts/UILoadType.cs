/// <summary>
/// Loading screen styles (HLoadSceneUI.showLoad): the normal one is the random cloud curtain, 2.
/// </summary>
public class UILoadType
{
	public const int Normal=2;
}
