/// <summary>
/// Event ids of MeEvent, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 26001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class MeEvent
{
	public const int COIN_UPDATE=26001;
	
	public const int FUNC_REFRESHTOP3=26002;
	
	public const int ON_ADD_ITEM_NOTICE=26003;
}
