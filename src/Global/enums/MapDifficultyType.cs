/// <summary>
/// MapDifficultyType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class MapDifficultyType
{
	public const int Hard=1;
	
	public const int hard=2;
	
	public const int Nightmare=3;
	
	public const int Normal=4;
	
	public const int normal=5;
	
	public const int superHard=6;
}
