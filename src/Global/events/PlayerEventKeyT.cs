/// <summary>
/// Player events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. The currency change is the number other screens listen to for
/// the same handler (7).
/// </summary>
public class PlayerEventKeyT
{
	public const int CURRENCY_NUM_CHANGE=7;
}
