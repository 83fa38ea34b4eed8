/// <summary>
/// New monopoly constants: cube (grid) types, random event types from 1 each, and the longest backward
/// walk: a move back of at most STEP_BACK_MAX squares is walked backwards, a longer one forward past
/// the end of the board (6, one die's span; the code shows no number).
/// </summary>
public class MonoplyNewData
{
	public const int STEP_BACK_MAX=6;
	
	public const int CUBE_NORMAL_MOVE=1;
	
	public const int CUBE_GIVE_REWARD=2;
	
	public const int CUBE_PLAY_GAME=3;
	
	public const int CUBE_RANDOM_EVENT=4;
	
	public const int RANDOM_EVENT_ADD_GAME_SCORE=1;
}
