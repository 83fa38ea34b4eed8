/// <summary>
/// Resource column layouts (GCommonColumnConfig ids) of the town screens. The code shows no numbers for
/// them: they are numbered in order from 1, so that each is distinct and none is 0.
/// </summary>
public class HGameFlyIconsType
{
	public const int FLY_ICONS_FACTORY=1;
	
	public const int FLY_ICONS_BASE_MERGE=2;
}
