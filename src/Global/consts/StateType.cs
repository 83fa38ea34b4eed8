/// <summary>
/// States of the game state machine (the numbers it registers its states under): lobby 1, card play 2,
/// sub map 9, mini game 10. Going home from a mini game goes to the lobby, selecting a chapter to the
/// sub map.
/// </summary>
public class StateType
{
	public const int Gameplay=2;
	
	public const int MiniGameState=10;
	
	public const int SelectChapter=9;
	
	public const int MiniGameToHome=1;
}
