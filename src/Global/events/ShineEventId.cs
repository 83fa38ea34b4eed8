/// <summary>
/// Player events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. The daily reset and the activity open are the numbers other
/// screens listen to for the same handlers (438, 40).
/// </summary>
public class ShineEventId
{
	public const int DAILY=438;
	
	public const int ACTIVITY_PACK_OPEN=40;
}
