/// <summary>
/// UI events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. Where the code shows no number for one, it is numbered from a
/// range that no other event class uses, so that no two events share an id.
/// </summary>
public class HUIEventType
{
	public const int HIW_REFRESH=501201;
}
