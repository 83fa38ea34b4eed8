/// <summary>
/// Wardrobe events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. Where the code shows no number for one, it is numbered from a
/// range that no other event class uses, so that no two events share an id.
/// </summary>
public class WardrobeEvents
{
	public const int USE_WARDROBE_SUCC=501801;
	
	public const int ADD_WARDROBE_SUCC=501802;
}
