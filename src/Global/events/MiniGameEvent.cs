/// <summary>
/// Mini game events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. The game end and the level-entered reply are the numbers the
/// mini game screens listen to for them (729, 745). Where the code shows no number for one, it is
/// numbered from a range that no other event class uses, so that no two events share an id.
/// </summary>
public class MiniGameEvent
{
	public const int EndMiniGameEvent=729;
	
	public const int EnterLevelResponseEvent=745;
	
	public const int RefreshEnergyEvent=501501;
}
