/// <summary>
/// Events of the gift pack group screen. Event ids sent through the player's dispatch and listened to
/// with addListener/registPlayerEventListener. The currency refresh and the zone daily reset are the
/// numbers other screens listen to for them (7; 479, OnZoneDaily). Where the code shows no number for
/// one, it is numbered from a range that no other event class uses, so that no two events share an id.
/// </summary>
public class PlayerEventKeyWord
{
	public const int ROLE_RefreshCurrency=7;
	
	public const int REFRESH_ZONE_DAILY=479;
	
	public const int OperationsActivity1_close_GiftPackGroup=501601;
}
