/// <summary>
/// Loading screen styles (HLoadSceneUI.showLoad): the alpha transition follows the styles the code
/// shows (1 elevator, 2 random cloud, 3 to 5 clouds), as 6.
/// </summary>
public class TypeFlag
{
	public const int AlphaTransition=6;
}
