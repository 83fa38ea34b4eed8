/// <summary>
/// Events of the building class screen. Event ids sent through the player's dispatch and listened to
/// with addListener/registPlayerEventListener. The exchange-times refresh is the one HBagPart
/// dispatches (GameEvent.UpdateExchangeTimes); the function building merge and star exchange are the
/// numbers FunctionBuildingLevelUPPart dispatches (570, 571).
/// </summary>
public class ListenerEnum
{
	public const int BagExchangeTimesRefresh=GameEvent.UpdateExchangeTimes;
	
	public const int FunctionBuildingMerge=570;
	
	public const int FunctionBuildingExchangeStar=571;
}
