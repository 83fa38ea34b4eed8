/// <summary>
/// GameStateEnum constants (GameStateMachine.ChangeState types). GameStateMachine registers the new
/// town state under 12 and the LTE room state under 6 (entered, like here, with a room id); the build
/// and normal level states show no number and are numbered 1 and 3.
/// </summary>
public class GameStateEnum
{
	public const int BUILD_NEW=1;
	
	public const int NEWTOWN=12;
	
	public const int NORMAL_LEVEL=3;
	
	public const int PersonalAdventure=6;
}
