/// <summary>
/// Sub game events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. They are the numbers other screens listen to for the same
/// handlers: award-item close 558, mini game level entered 745.
/// </summary>
public class SubGameEvent
{
	public const int CloseSubGameAwesomeItem=558;
	
	public const int EnterSubGameLevel=745;
}
