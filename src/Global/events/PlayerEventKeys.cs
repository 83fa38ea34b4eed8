/// <summary>
/// Events of the forest adventure screens. Event ids sent through the player's dispatch and listened to
/// with addListener/registPlayerEventListener. The server purchase and the forest adventure guide are
/// the numbers the store and the tutorial dispatch (404, 774). The resurrection is the event the forest
/// adventure part dispatches on the server's revive result (GameEventType.ForestAdventureResurrection).
/// </summary>
public class PlayerEventKeys
{
	public const int PURCHASED=404;
	
	public const int FOREST_ADVENTURE_GUIDE=774;
	
	public const int FOREST_ADVENTURE_RESURRECTION=GameEventType.ForestAdventureResurrection;
}
