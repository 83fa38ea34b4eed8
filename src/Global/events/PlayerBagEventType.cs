/// <summary>
/// Bag events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. The item change is the number other screens listen to for the
/// same handler (70).
/// </summary>
public class PlayerBagEventType
{
	public const int ITEM_CHANGE=70;
}
