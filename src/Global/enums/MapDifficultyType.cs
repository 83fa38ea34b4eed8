/// <summary>
/// MapDifficultyType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0; normal/Normal and hard/Hard are one difficulty each.
/// </summary>
public class MapDifficultyType
{
	public const int Hard=1;
	
	public const int hard=Hard;
	
	public const int Nightmare=3;
	
	public const int Normal=4;
	
	public const int normal=Normal;
	
	public const int superHard=6;
}
