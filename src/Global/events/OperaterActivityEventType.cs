/// <summary>
/// Activity events of the three-clear screen. Event ids sent through the player's dispatch and listened
/// to with addListener/registPlayerEventListener. They are the numbers other screens listen to for the
/// same handlers: activity open 40, activity close 41, operations activity refresh 450.
/// </summary>
public class OperaterActivityEventType
{
	public const int ActivityPackRefresh=40;
	
	public const int ActivityClose=41;
	
	public const int ClickActivityEntry=450;
}
