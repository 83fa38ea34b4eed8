/// <summary>
/// Player change events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. The activity open is the number other listeners use for it
/// (40).
/// </summary>
public class PlayerChangeType
{
	public const int activity=40;
}
