/// <summary>
/// Events of the forest adventure screens. Event ids sent through the player's dispatch and listened to
/// with addListener/registPlayerEventListener. The server purchase and the forest adventure guide are
/// the numbers the store and the tutorial dispatch (404, 774). Where the code shows no number for one,
/// it is numbered from a range that no other event class uses, so that no two events share an id.
/// </summary>
public class PlayerEventKeys
{
	public const int PURCHASED=404;
	
	public const int FOREST_ADVENTURE_GUIDE=774;
	
	public const int FOREST_ADVENTURE_RESURRECTION=501701;
}
