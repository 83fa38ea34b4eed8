/// <summary>
/// Player events that parts listen to under MeEvent names: the coin update is the currency update
/// (GameEvent.CurrencyUpdate), the added item notice is GameEvent.AddItemNotice, and the function rank
/// refresh is event 61, which the outer UI listens to as OnFuncRefreshRank.
/// </summary>
public class MeEvent
{
	public const int COIN_UPDATE=GameEvent.CurrencyUpdate;
	
	public const int FUNC_REFRESHTOP3=61;
	
	public const int ON_ADD_ITEM_NOTICE=GameEvent.AddItemNotice;
}
