/// <summary>
/// GameStateEnum constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class GameStateEnum
{
	public const int BUILD_NEW=1;
	
	public const int NEWTOWN=2;
	
	public const int NORMAL_LEVEL=3;
	
	public const int PersonalAdventure=4;
}
