/// <summary>
/// Skin types of building items. The code shows no numbers for them: they are numbered in order from 1,
/// so that each is distinct and none is 0.
/// </summary>
public class SkinBuildMainItemType
{
	public const int roleSkin=1;
}
