/// <summary>
/// Operations activity events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. The refresh is the number other screens listen to for the
/// same handler (450).
/// </summary>
public class OperationControl1
{
	public const int REFRESH_ACTIVITY_KEY=450;
}
