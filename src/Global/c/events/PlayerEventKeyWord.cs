/// <summary>
/// Events of the gift pack group screen. Event ids sent through the player's dispatch and listened to
/// with addListener/registPlayerEventListener. The currency refresh and the daily reset are the numbers
/// other screens listen to for them (7, 438). Where the code shows no number for one, it is numbered
/// from a range that no other event class uses, so that no two events share an id.
/// </summary>
public class PlayerEventKeyWord
{
	public const int ROLE_RefreshCurrency=7;
	
	public const int REFRESH_ZONE_DAILY=438;
	
	public const int OperationsActivity1_close_GiftPackGroup=501601;
}
