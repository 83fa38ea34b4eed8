/// <summary>
/// Event ids of HEvent, sent through the player's dispatch and registPlayerEventListener. Where the
/// code listens to or dispatches the same event under a literal id (the same handler is registered
/// under it elsewhere: currency 7, items 70, language 78, red points 11, ...), the event takes that id;
/// the others show no number and are numbered in name order from 22001, a range that no other event
/// class uses.
/// </summary>
public class HEvent
{
	public const int BACK_TO_END_SCENE=418;
	
	public const int COUNTDOWN_REWARD_HIDE=414;
	
	public const int COUNTDOWN_REWARD_SHOW=413;
	
	public const int SELECT_EXPERIENCE_SKIN=22004;
	
	public const int SELECT_ROLE_SKIN=400;
	
	public const int SHOW_SWITCH_FOG_GUIDE=22006;
	
	public const int TOUCH=402;
}
