/// <summary>
/// Three-clear events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. The game end is the number the other mini game screens listen
/// to for it (729).
/// </summary>
public class ThreeClearEventType
{
	public const int ThreeClearEnd=729;
}
