/// <summary>
/// Event ids of MonopolyNewEventType, sent through the player's dispatch and registPlayerEventListener. The new
/// monopoly's part dispatches them and its screen (HMonopolyNewUI) listens to the same events under their
/// GameEventType names, so they take those ids.
/// </summary>
public class MonopolyNewEventType
{
	public const int ExchangeComplete=GameEventType.MonoplyNewExchangeResult;
	
	public const int GameOver=GameEventType.MonoplyNewGameOver;
	
	public const int ThrowDice=GameEventType.MonoplyNewDiceResult;
}
