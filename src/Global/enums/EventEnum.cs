/// <summary>
/// Event ids of EventEnum, sent through the player's dispatch and registPlayerEventListener. Where the
/// code listens to or dispatches the same event under a literal id (the same handler is registered
/// under it elsewhere: currency 7, items 70, language 78, red points 11, ...), the event takes that id;
/// the gift pack's buy and receive take the events its charge and claim answers dispatch;
/// the others show no number and are numbered in name order from 28001, a range that no other event
/// class uses.
/// </summary>
public class EventEnum
{
	public const int CURRENCY_CHANGE=7;
	
	public const int GAME_MAIN_VIEW_TOUCH=402;
	
	public const int GIFTPACK_BUY=GamePlayEventType.CurrencyEvent;
	
	public const int GIFTPACK_RECEIVE=GameEvent.RefreshGiftPackNewTemplateReward;
	
	public const int ON_EXCHANGE_EX=GameEvent.UpdateExchangeTimes;
	
	public const int OPERATIONSACTIVITY_CHANGE=450;
}
