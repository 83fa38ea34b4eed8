/// <summary>
/// Building room types (GBuildingMainConfig.roomType). The code shows no numbers for them: they are
/// numbered in order from 1, so that each is distinct and none is 0.
/// </summary>
public class RoomType
{
	public const int OtherSubMap=1;
	
	public const int DinnerParty=2;
	
	public const int Adventure=3;
	
	public const int PersonalAdventure=4;
	
	public const int DinnerPartyMerge=5;
	
	public const int SpecialEventActivityEntry=6;
	
	public const int SpecialEventActivityMain=7;
	
	public const int SpecialEventSubMap=8;
	
	public const int NewTown=9;
	
	public const int SubKlondike=10;
}
