/// <summary>
/// Loading screen styles (HLoadSceneUI.showLoad): entering the hall uses the random cloud curtain, 2.
/// </summary>
public class LoadSceneUI
{
	public const int loadScene_hall=2;
}
