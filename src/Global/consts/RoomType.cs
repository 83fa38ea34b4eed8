/// <summary>
/// Building room types (GBuildingMainConfig.roomType). BuildEntityPipelineManager.CreateEntity shows
/// three by number: 4 the adventure (AdventureItemEntity), 6 the personal adventure rooms
/// (LteFbItemEntity, read through the personal adventure part) and 11 the new town
/// (NewTownItemEntity). The others show no number: they are numbered in order from 1, so that none is 0
/// (SpecialEventActivityEntry shares 6 with PersonalAdventure; the code only ever excludes both).
/// </summary>
public class RoomType
{
	public const int OtherSubMap=1;
	
	public const int DinnerParty=2;
	
	public const int Adventure=4;
	
	public const int PersonalAdventure=6;
	
	public const int DinnerPartyMerge=5;
	
	public const int SpecialEventActivityEntry=6;
	
	public const int SpecialEventActivityMain=7;
	
	public const int SpecialEventSubMap=8;
	
	public const int NewTown=11;
	
	public const int SubKlondike=10;
}
