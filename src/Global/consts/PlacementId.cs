/// <summary>
/// Ad placement ids. The code shows no numbers: they are numbered from a range that no other placement
/// class uses.
/// </summary>
public class PlacementId
{
	public const int BuildingTreasures=503601;
	
	public const int BuildingCollection=503602;
}
