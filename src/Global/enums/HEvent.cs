/// <summary>
/// Event ids of HEvent, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 22001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class HEvent
{
	public const int BACK_TO_END_SCENE=22001;
	
	public const int COUNTDOWN_REWARD_HIDE=22002;
	
	public const int COUNTDOWN_REWARD_SHOW=22003;
	
	public const int SELECT_EXPERIENCE_SKIN=22004;
	
	public const int SELECT_ROLE_SKIN=22005;
	
	public const int SHOW_SWITCH_FOG_GUIDE=22006;
	
	public const int TOUCH=22007;
}
