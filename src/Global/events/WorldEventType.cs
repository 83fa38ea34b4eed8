/// <summary>
/// Events of the welcome back screen. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. The award-item hide is the number other screens listen to for
/// the award-item close (558).
/// </summary>
public class WorldEventType
{
	public const int AwesomeItem_ReturnReward_Hide=558;
}
