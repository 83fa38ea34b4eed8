/// <summary>
/// Event ids of EventEnum, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 28001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class EventEnum
{
	public const int CURRENCY_CHANGE=28001;
	
	public const int GAME_MAIN_VIEW_TOUCH=28002;
	
	public const int GIFTPACK_BUY=28003;
	
	public const int GIFTPACK_RECEIVE=28004;
	
	public const int ON_EXCHANGE_EX=28005;
	
	public const int OPERATIONSACTIVITY_CHANGE=28006;
}
