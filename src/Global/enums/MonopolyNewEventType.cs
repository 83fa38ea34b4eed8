/// <summary>
/// Event ids of MonopolyNewEventType, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 23001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class MonopolyNewEventType
{
	public const int ExchangeComplete=23001;
	
	public const int GameOver=23002;
	
	public const int ThrowDice=23003;
}
