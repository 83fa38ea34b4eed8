/// <summary>
/// Player refresh events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. The language refresh is the number the other screens listen
/// to for it (78).
/// </summary>
public class PlayerRefreshEvent
{
	public const int LevelLzString=78;
}
