/// <summary>
/// Bag events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. Where the code shows no number for one, it is numbered from a
/// range that no other event class uses, so that no two events share an id.
/// </summary>
public class ListenType
{
	public const int SellItemSuccess=501401;
}
